using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    /// <summary>
    /// Matches the COM start symbol value and records it in the shared state.
    /// </summary>
    public class Layer0Elem0Value1
    {
        public static bool Check(UInt32 Value, Variables TheVariables)
        {
            bool exec = Value == (UInt32)188;
            if(exec) TheVariables.isCOM = true;
            return exec;
        }
    }
}
