/*
 * Matches the "false" value of the TLP poisoned bit: it returns true only for 0 and leaves the
 * Variables unchanged.
 */
using Agilent.BRARENIA.ALDEREL.Protocol_Packet_Suite;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;
using System;


namespace  Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
  public class Layer0Elem3Elem12Value1
  {
    public static bool Check (UInt32 Value, Variables TheVariables)
    {
      bool MyCondition = (Value == 0);
      return (MyCondition);
    }
  }

}
