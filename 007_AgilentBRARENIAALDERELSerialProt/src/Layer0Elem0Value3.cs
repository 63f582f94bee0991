using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    /// <summary>
    /// Matches the SDP value, marks a DLLP and sets PacketType 15.
    /// </summary>
    public class Layer0Elem0Value3
    {
        public static bool Check(UInt32 Value, Variables TheVariables)
        {
            bool exec = Value == (UInt32)92;
            if(exec)
            {
                TheVariables.isDLLP = true;
                TheVariables.PacketType = 15;
            }
            return exec;
        }
    }
}
