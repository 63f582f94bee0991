namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs
{
	public partial class PCI_IDs
	{
		/// <summary>
		/// Fallback text shown when a vendor or device ID has no known name.
		/// </summary>
		private const string UNKNOWN = "unknown ...";
	}
}
