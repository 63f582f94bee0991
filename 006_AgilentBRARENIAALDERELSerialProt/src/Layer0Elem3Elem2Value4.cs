/*
 * Matches raw Fmt value 3, which Layer0Elem3Elem2 maps to ID 70.
 */
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{public class Layer0Elem3Elem2Value4
    {
        public static bool Check(uint Value, Variables TheVariables)
        {
            bool ret = Value == 3;
            return ret;
        }
    }
}
