/*
 * Matches value 2 when TheVariables.Fmt is 3; each match also starts a pending transaction at
 * TheVariables.Timestamp labelled "Msg Request".
 */
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{public class Layer0Elem3Elem3Value2
    {
        public static bool Check(uint Value, Variables TheVariables)
        {
            bool ret = (Value == 2) && (TheVariables.Fmt == 3);
            if (ret)
            {
                TheVariables.PendingTransactions.StartTransaction(TheVariables.Timestamp);
                TheVariables.PendingTransactions.AddText("Msg Request");
            }
            return ret;
        }
    }
}
