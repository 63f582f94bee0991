/*
 * Recognises raw value 4 when TheVariables.Fmt is 0. A match sets PacketType to PKT_TYPE_CfgRd0
 * and opens a pending transaction stamped with TheVariables.Timestamp and labelled "CfgRead0". A
 * failed check leaves the shared state unchanged.
 */
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;
using GlobalFunctions = Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalFunctions;
using ProtocolInterface = Agilent.BRARENIA.ALDEREL.ProtocolInterface;
using GlobalDefines = Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalDefines;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Summary description for Layer0Elem3Elem4Value6.
	/// </summary>
	public class Layer0Elem3Elem4Value6
	{

		public static bool Check(uint Value, Variables TheVariables)
		{
			bool CheckOk =	(Value== 4) && (TheVariables.Fmt==0);
			if(CheckOk)
			{
				TheVariables.PacketType = (int) GlobalDefines.PacketType.PKT_TYPE_CfgRd0;
				TheVariables.PendingTransactions.StartTransaction(TheVariables.Timestamp);
				TheVariables.PendingTransactions.AddText("CfgRead0");
			}

			return CheckOk;
		}
		
		public Layer0Elem3Elem4Value6() { }
	}
}
