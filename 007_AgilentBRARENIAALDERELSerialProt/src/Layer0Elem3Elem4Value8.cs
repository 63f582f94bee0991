/*
 * Recognises raw value 5 when TheVariables.Fmt is 0. A match sets the same PKT_TYPE_CfgRd0 as
 * value 4, and opens a pending transaction stamped with TheVariables.Timestamp that differs only
 * in its "CfgRead1" label.
 */
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;
using GlobalFunctions = Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalFunctions;
using ProtocolInterface = Agilent.BRARENIA.ALDEREL.ProtocolInterface;
using GlobalDefines = Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalDefines;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Summary description for Layer0Elem3Elem4Value8.
	/// </summary>
	public class Layer0Elem3Elem4Value8
	{
		public static bool Check(uint Value, Variables TheVariables)
		{
			bool CheckOk =	(Value== 5) && (TheVariables.Fmt==0);
			if(CheckOk)
			{
				TheVariables.PacketType = (int) GlobalDefines.PacketType.PKT_TYPE_CfgRd0;
				TheVariables.PendingTransactions.StartTransaction(TheVariables.Timestamp);
				TheVariables.PendingTransactions.AddText("CfgRead1");
			}

			return CheckOk;
		}
		
		public Layer0Elem3Elem4Value8() { }
	}
}
