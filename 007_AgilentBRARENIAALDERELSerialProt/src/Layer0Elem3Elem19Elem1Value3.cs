/*
 * Matches raw completion status 2. On a match, it adds a Request Retry Status line and cancels the
 * pending transaction.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem19Elem1Value3
    {
        public static bool Check(uint Value, Variables TheVariables)
        {
            bool condition = Value == 2;
            if (condition)
            {
                TheVariables.PendingTransactions.AddText("Completion Status: Request Retry Status");
                TheVariables.PendingTransactions.CancelTransaction();
            }
            return condition;
        }
    }
}
