/*
 * Matches raw Fmt value 1, which Layer0Elem3Elem2 maps to ID 0x44.
 */
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{public class Layer0Elem3Elem2Value2
    {
        public static bool Check(uint Value, Variables TheVariables)
        {
            bool ret = Value == 1;
            return ret;
        }
    }
}
