namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Packet type codes kept in Variables.PacketType; Layer0.GetPacketTypeName gives their names.
	/// </summary>
	public class GlobalDefines
	{
		public enum PacketType
		{
			PKT_TYPE_MemRd = 0,
			PKT_TYPE_MemWr = 1,
			PKT_TYPE_IORd = 2,
			PKT_TYPE_IOWr = 3,
			PKT_TYPE_CfgRd0 = 4,
			PKT_TYPE_CfgWr0 = 5,
			PKT_TYPE_Msg = 6,
			PKT_TYPE_Cpl = 7,
			PKT_TYPE_EarlierPackets = 8
		}
	}
}
