using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    /// <summary>
    /// Recognises 503 as the LaneNumber PAD value; it changes no state.
    /// </summary>
    public class Layer0Elem1Elem0Elem1Value1
    {
        public static bool Check(UInt32 Value, Variables TheVariables)
        {
            bool exec = Value == (UInt32)503;
            if (exec)
            {
            }
            return exec;
        }
    }
}
