/*
 * Recognises raw value 2 when TheVariables.Fmt is 2. A match sets PacketType to PKT_TYPE_IOWr and
 * opens a pending transaction stamped with TheVariables.Timestamp and labelled "I/O-Write". A
 * failed check leaves the shared state unchanged.
 */
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;
using GlobalFunctions = Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalFunctions;
using ProtocolInterface = Agilent.BRARENIA.ALDEREL.ProtocolInterface;
using GlobalDefines = Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalDefines;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Summary description for Layer0Elem3Elem4Value5.
	/// </summary>
	public class Layer0Elem3Elem4Value5
	{
		public static bool Check(uint Value, Variables TheVariables)
		{
			bool CheckOk=(Value== 2) && (TheVariables.Fmt==2);
			if(CheckOk)
			{
				TheVariables.PacketType = (int) GlobalDefines.PacketType.PKT_TYPE_IOWr;
				TheVariables.PendingTransactions.StartTransaction(TheVariables.Timestamp);
				TheVariables.PendingTransactions.AddText("I/O-Write");
			}

			return CheckOk;
		}

		public Layer0Elem3Elem4Value5() { }
	}
}
