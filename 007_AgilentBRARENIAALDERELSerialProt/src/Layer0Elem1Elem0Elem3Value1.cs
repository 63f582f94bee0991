using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    /// <summary>
    /// Matches the value 2; it changes no state.
    /// </summary>
    public class Layer0Elem1Elem0Elem3Value1
    {
        public static bool Check(UInt32 Value, Variables TheVariables)
        {
            bool exec = Value == (UInt32)2;
            if (exec)
            {
            }
            return exec;
        }
    }
}
