/*
 * Matches value 1 and, only on a match, adds "Incorrect LCRC" to TheVariables.ErrorVariable.
 */
using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem7Value2
    {
        static public Boolean Check(uint Value, Variables TheVariables)
        {
            Boolean s_Value = Value == 1;
            if( s_Value )
                TheVariables.ErrorVariable.Add("Incorrect LCRC");
            return s_Value;
        }
    }
}
