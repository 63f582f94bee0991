/*
 * Matches value 0, which the ECRC field names Correct; it changes no shared state.
 */
using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem6Value1
    {
        static public Boolean Check(uint Value, Variables TheVariables)
        {
            Boolean s_Value = Value == 0;
            return s_Value;
        }
    }
}
