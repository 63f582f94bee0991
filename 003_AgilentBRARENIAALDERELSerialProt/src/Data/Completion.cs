using System.Xml;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.Data
{
	/// <summary>
	/// Completion of a request (TLP).
	/// </summary>
	public abstract class Completion
	{
		/// <summary>
		/// The type of completion
		/// </summary>
		public enum COMPLETION_TYPE {COMPLETION_TYPE_TLP};
		/// <summary>
		/// To determine the type of completion
		/// </summary>
		/// <returns>The type</returns>
		public abstract COMPLETION_TYPE getCompletionType();

		/// <summary>
		/// Returns the completion settings packed into a byte array for the protocol wrapper.
		/// </summary>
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
