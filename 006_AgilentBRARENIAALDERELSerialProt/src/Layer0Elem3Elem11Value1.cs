/*
 * Matches the Absent value of the TLP Digest bit: it returns true only for 0, and on a match it
 * clears the shared Variables.Digest flag.
 */
using Agilent.BRARENIA.ALDEREL.Protocol_Packet_Suite;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;
using System;


namespace  Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
  public class Layer0Elem3Elem11Value1
  {
    public static bool Check (UInt32 Value, Variables TheVariables)
    {
      bool MyCondition = (Value == 0);
      if(MyCondition)
        TheVariables.Digest = false;
      return (MyCondition);
    }
  }

}
