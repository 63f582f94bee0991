/*
 * Matches value 1 and, only on a match, adds "Incorrect ECRC" to TheVariables.ErrorVariable.
 */
using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem6Value2
    {
        static public Boolean Check(uint Value, Variables TheVariables)
        {
            Boolean s_Value = Value == 1;
            if( s_Value )
                TheVariables.ErrorVariable.Add("Incorrect ECRC");
            return s_Value;
        }
    }
}
