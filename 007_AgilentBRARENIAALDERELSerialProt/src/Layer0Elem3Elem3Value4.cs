/*
 * Recognises Type 3 with Fmt 3, the case that Layer0Elem3Elem3.ExecuteValue reports as 0x4b. On a
 * match it opens a pending transaction stamped with TheVariables.Timestamp and labels it "Msg/AS".
 * A failed check changes nothing.
 */
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;
using GlobalFunctions = Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalFunctions;
using ProtocolInterface = Agilent.BRARENIA.ALDEREL.ProtocolInterface;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Summary description for Layer0Elem3Elem3Value4.
	/// </summary>
	public class Layer0Elem3Elem3Value4
	{
		public static bool Check(uint Value, Variables TheVariables)
		{
			bool CheckOk = ((Value ==3) && (TheVariables.Fmt == 3));
			if (CheckOk) 
			{
				TheVariables.PendingTransactions.StartTransaction(TheVariables.Timestamp);
				TheVariables.PendingTransactions.AddText("Msg/AS");
			}
			return CheckOk;
		}

		public Layer0Elem3Elem3Value4() { }
	}
}
