/*
 * Matches raw completion status 1, adding an Unsupported Request line to the pending transactions
 * on a match, and returns the match result.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem19Elem1Value2
    {
        public static bool Check(uint Value, Variables TheVariables)
        {
            bool condition = Value == 1;
            if (condition)
            {
                TheVariables.PendingTransactions.AddText("Completion Status: Unsupported Request");
            }
            return condition;
        }
    }
}
