using System.Xml;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.Data
{
	/// <summary>
	/// Base for request behaviors; each subclass reports its kind and supports bit stream and XML
	/// export and XML import.
	/// </summary>
	public abstract class ReqBehavior
	{
		/// <summary>
		/// Only the TLP kind is defined so far.
		/// </summary>
		public enum REQ_BEHAVIOR_TYPE {REQ_BEHAVIOR_TYPE_TLP};
		public abstract REQ_BEHAVIOR_TYPE getReqBehaviorType();

		/// <summary>
		/// Returns this behavior packed into a byte array for the protocol wrapper.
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
