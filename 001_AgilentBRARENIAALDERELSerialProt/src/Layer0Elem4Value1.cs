/*
 * Matches raw value 0 for the Priority field; it changes no shared variables.
 */
using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem4Value1
    {
        static public Boolean Check(uint Value, Variables TheVariables)
        {
            Boolean s_Value = Value == 0;
            return s_Value;
        }
    }
}
