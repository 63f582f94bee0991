/*
 * Matches the "true" value of the TLP poisoned bit: it returns true only for 1 and leaves the
 * Variables unchanged.
 */
using Agilent.BRARENIA.ALDEREL.Protocol_Packet_Suite;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;
using System;


namespace  Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
  public class Layer0Elem3Elem12Value2
  {
    public static bool Check (UInt32 Value, Variables TheVariables)
    {
      bool MyCondition = (Value == 1);
      return (MyCondition);
    }
  }

}
