/*
 * Recognises raw value 1 when TheVariables.Fmt is 0 or 1. A match sets PacketType to
 * PKT_TYPE_MemRd, overwriting any type stored earlier, and opens a pending transaction stamped
 * with TheVariables.Timestamp and labelled "MemRead/Lock". A failed check leaves the shared state
 * unchanged.
 */
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;
using GlobalFunctions = Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalFunctions;
using ProtocolInterface = Agilent.BRARENIA.ALDEREL.ProtocolInterface;
using GlobalDefines = Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalDefines;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Summary description for Layer0Elem3Elem4Value2.
	/// </summary>
	public class Layer0Elem3Elem4Value2
	{
		public static bool Check(uint Value, Variables TheVariables)
		{
			bool CheckOk =	(Value== 1) &&
							((TheVariables.Fmt==0)||(TheVariables.Fmt==1));
			if(CheckOk)
			{
				TheVariables.PacketType = (int) GlobalDefines.PacketType.PKT_TYPE_MemRd;
				TheVariables.PendingTransactions.StartTransaction(TheVariables.Timestamp);
				TheVariables.PendingTransactions.AddText("MemRead/Lock");
			}

			return CheckOk;
		}
		
		public Layer0Elem3Elem4Value2()
		{
		}
	}
}
