/*
 * Recognises Type 2 with Fmt 1, the case that Layer0Elem3Elem3.ExecuteValue reports as 0x48. On a
 * match it opens a pending transaction stamped with TheVariables.Timestamp and labels it "Msg
 * Request". A failed check changes nothing.
 */
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;
using GlobalFunctions = Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalFunctions;
using ProtocolInterface = Agilent.BRARENIA.ALDEREL.ProtocolInterface;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Summary description for Layer0Elem3Elem3Value1.
	/// </summary>
	public class Layer0Elem3Elem3Value1
	{
		public static bool Check(uint Value, Variables TheVariables)
		{
			bool CheckOk = ((Value==2) && (TheVariables.Fmt == 1)) ;
			if (CheckOk) 
			{
				TheVariables.PendingTransactions.StartTransaction(TheVariables.Timestamp);
				TheVariables.PendingTransactions.AddText("Msg Request");
			}
			return CheckOk;
		}

		public Layer0Elem3Elem3Value1() { }
	}
}
