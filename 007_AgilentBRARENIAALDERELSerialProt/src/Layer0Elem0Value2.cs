using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    /// <summary>
    /// Matches the STP value, marks a TLP and sets PacketType 8.
    /// </summary>
    public class Layer0Elem0Value2
    {
        public static bool Check(UInt32 Value, Variables TheVariables)
        {
            bool exec = Value == (UInt32)251;
            if(exec)
            {
                TheVariables.isTLP = true;
                TheVariables.PacketType = 8;
            }
            return exec;
        }
    }
}
