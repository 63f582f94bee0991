/*
 * Matches raw completion status 4, adding a Completer Abort line to the pending transactions on a
 * match.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem19Elem1Value4
    {
        public static bool Check(uint Value, Variables TheVariables)
        {
            bool condition = Value == 4;
            if (condition)
            {
                TheVariables.PendingTransactions.AddText("Completion Status: Completer Abort");
            }
            return condition;
        }
    }
}
