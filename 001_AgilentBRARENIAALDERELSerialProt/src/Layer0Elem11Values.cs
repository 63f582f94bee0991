#region Using directives

using System;
using static Agilent.BRARENIA.ALDEREL.ProtocolInterface;

#endregion

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    /// <summary>
    /// Value 0 of the nullified flag. It records no error.
    /// </summary>
    public class Layer0Elem11Value1
    {
        public static bool Check(UInt32 Value, Variables TheVariables)
        {
            Boolean RetVal = (Value == 0);
            
            return RetVal;
        }
    }

    /// <summary>
    /// Value 1 of the nullified flag. It matches and adds the error "TLP Nullified".
    /// </summary>
    public class Layer0Elem11Value2
    {
        public static bool Check(UInt32 Value, Variables TheVariables)
        {
            Boolean RetVal = (Value == 1);

            // Each match appends another entry, so repeated checks add duplicates.
            if (RetVal) TheVariables.ErrorVariable.Add("TLP Nullified");
            
            return RetVal;
        }
    }

}
