/*
 * Matches raw completion status 0. On a match, it adds a Successful Completion line to the pending
 * transactions, and it returns whether it matched.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem19Elem1Value1
    {
        public static bool Check(uint Value, Variables TheVariables)
        {
            bool condition = Value == 0;
            if (condition)
            {
                TheVariables.PendingTransactions.AddText("Completion Status: Successful Completion");
            }
            return condition;
        }
    }
}
