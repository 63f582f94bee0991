/*
 * Matches raw Fmt value 0, which Layer0Elem3Elem2 maps to ID 0x43.
 */
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{public class Layer0Elem3Elem2Value1
    {
        public static bool Check(uint Value, Variables TheVariables)
        {
            bool ret = Value == 0;
            return ret;
        }
    }
}
