/*
 * Recognises raw value 0 when TheVariables.Fmt is 2 or 3; the memory-read check shares raw value
 * 0, and Fmt keeps the two apart. A match sets PacketType to PKT_TYPE_MemWr and opens a pending
 * transaction stamped with TheVariables.Timestamp and labelled "MemWrite".
 */
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;
using GlobalFunctions = Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalFunctions;
using ProtocolInterface = Agilent.BRARENIA.ALDEREL.ProtocolInterface;
using GlobalDefines = Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalDefines;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Summary description for Layer0Elem3Elem4Value3.
	/// </summary>
	public class Layer0Elem3Elem4Value3
	{
		public static bool Check(uint Value, Variables TheVariables)
		{
			bool CheckOk =	(Value== 0) &&
							((TheVariables.Fmt==2)||(TheVariables.Fmt==3));
			if(CheckOk)
			{
				TheVariables.PacketType = (int) GlobalDefines.PacketType.PKT_TYPE_MemWr;
				TheVariables.PendingTransactions.StartTransaction(TheVariables.Timestamp);
				TheVariables.PendingTransactions.AddText("MemWrite");
			}
			return CheckOk;
		}
		
		public Layer0Elem3Elem4Value3() { }
	}
}
