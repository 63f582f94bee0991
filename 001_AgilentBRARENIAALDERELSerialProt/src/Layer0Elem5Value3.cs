/*
 * Matches value 2. On a match, it records the error "TLP Digest Marked Present But Missing" and
 * clears TLP_Digest_Present, treating the digest as absent.
 */
using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem5Value3
    {
        static public Boolean Check(uint Value, Variables TheVariables)
        {
            Boolean s_Value = Value == 2;
            if (s_Value)
            {
                TheVariables.ErrorVariable.Add("TLP Digest Marked Present But Missing");
                TheVariables.TLP_Digest_Present = false;
            }
           return s_Value;
        }
    }
}
