/*
 * Matches value 1 and, only on a match, sets TLP_Digest_Present in the shared variables.
 */
using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem5Value2
    {
        static public Boolean Check(uint Value, Variables TheVariables)
        {
            Boolean s_Value = Value == 1;
            if (s_Value)
                TheVariables.TLP_Digest_Present = true;
            return s_Value;
        }
    }
}
