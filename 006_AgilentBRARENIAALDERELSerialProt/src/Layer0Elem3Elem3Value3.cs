/*
 * Matches value 3 when TheVariables.Fmt is 1; each match also starts a pending transaction at
 * TheVariables.Timestamp labelled "Msg/AS".
 */
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{public class Layer0Elem3Elem3Value3
    {
        public static bool Check(uint Value, Variables TheVariables)
        {
            bool ret = (Value == 3) && (TheVariables.Fmt == 1);
            if (ret)
            {
                TheVariables.PendingTransactions.StartTransaction(TheVariables.Timestamp);
                TheVariables.PendingTransactions.AddText("Msg/AS");
            }
            return ret;
        }
    }
}
