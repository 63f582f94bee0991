/*
 * Matches value 0 and, only on a match, clears TLP_Digest_Present in the shared variables.
 */
using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem5Value1
    {
        static public Boolean Check(uint Value, Variables TheVariables)
        {
            Boolean s_Value = Value == 0;
            if (s_Value)
                TheVariables.TLP_Digest_Present = false;
            return s_Value;
        }
    }
}
