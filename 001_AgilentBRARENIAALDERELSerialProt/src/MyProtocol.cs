namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// The protocol this decoder's MyProtocol (002's, linked) decodes: its name (Protocol[0],
	/// ToString) and ID.
	/// </summary>
	public partial class MyProtocol
	{
		private const string PROTOCOL_NAME = "VelbeVio";
		private const ulong PROTOCOL_ID = 0xD60C079300010000;
	}
}
