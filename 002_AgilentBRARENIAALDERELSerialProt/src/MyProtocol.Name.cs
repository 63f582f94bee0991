namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// The protocol this decoder's MyProtocol decodes: its name (Protocol[0], ToString) and ID.
	/// </summary>
	public partial class MyProtocol
	{
		private const string PROTOCOL_NAME = "QuaviNix";
		private const ulong PROTOCOL_ID = 17683871969709195264;
	}
}
