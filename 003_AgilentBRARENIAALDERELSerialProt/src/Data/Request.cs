using System;
using System.Xml;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.Data
{
	/// <summary>
	/// Request to be sent.
	/// </summary>
	public abstract class Request
	{
		/// <summary>
		/// Something went wrong during the import of the bitstream.
		/// </summary>
		public class NotSupportedBitStreamException : System.Exception
		{
			/// <summary>
			/// Thrown when a bit stream from the hardware cannot be imported into a request.
			/// </summary>
			public NotSupportedBitStreamException():base() {}
		}

		/// <summary>
		/// The type of request.
		/// </summary>
		public enum REQUEST_TYPE {REQUEST_TYPE_TLP, REQUEST_TYPE_DLLP, REQUEST_TYPE_PLP};
		
		/// <summary>
		/// The members below let an editor show, rename, validate and offer values per field by
		/// name; each request type defines its own field names.
		/// </summary>
		public abstract string getFieldValue(string fieldname, string origvalue);
		public abstract string getNewErrorString(string fieldname, string origvalue);
		public abstract string getNewFieldName(string fieldname);
		public abstract string[] getPossibleFieldValues(string fieldname, string[] oldvalues);
		public abstract string getFieldEditInformation(string fieldname);
		/// <summary>
		/// Tells the editor whether a field may be changed for this request type.
		/// </summary>
		public abstract bool isFieldEditable(string fieldname);
		/// <summary>
		/// retrieves the information about the type of request ( TLP, PLP, DLLP)
		/// </summary>
		public abstract REQUEST_TYPE getRequestType();
		/// <summary>
		/// imports the stream of data as provided by the HW
		/// </summary>
		/// <param name="data">byte array of data</param>
		public abstract void importBitStreamFromProtocolWrapper(byte[] data);
		/// <summary>
		/// exports the stream of data as required by the HW
		/// </summary>
		/// <returns>byte array of data</returns>
		public abstract byte[] exportBitStreamToProtocolWrapper ();
		/// <summary>
		/// Reads this object from an XML.
		/// </summary>
		/// <param name="reader">The reader.</param>
		public abstract void importFromXML(XmlValidatingReader reader);
		/// <summary>
		/// Exports this object to XML.
		/// </summary>
		/// <returns>The XML</returns>
		public abstract string exportAsXML();
	}
}
