/*
 * Matches value 3. On a match, it records the error "TLP Digest Marked Absent But Present" and
 * sets TLP_Digest_Present, treating the digest as present.
 */
using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem5Value4
    {
        static public Boolean Check(uint Value, Variables TheVariables)
        {
            Boolean s_Value = Value == 3;
            if (s_Value)
            {
                TheVariables.ErrorVariable.Add("TLP Digest Marked Absent But Present");
                TheVariables.TLP_Digest_Present = true;
            }
            return s_Value;
        }
    }
}
