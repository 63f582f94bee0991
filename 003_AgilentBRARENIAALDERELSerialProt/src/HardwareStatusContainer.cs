namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// The session's hardware status; no page reads anything from it yet.
	/// </summary>
	public class HardwareStatusContainer
	{
	}
}
