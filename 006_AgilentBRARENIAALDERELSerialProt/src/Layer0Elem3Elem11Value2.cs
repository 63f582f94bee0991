/*
 * Matches the Present value of the TLP Digest bit: it returns true only for 1, and on a match it
 * sets the shared Variables.Digest flag.
 */
using Agilent.BRARENIA.ALDEREL.Protocol_Packet_Suite;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;
using System;


namespace  Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
  public class Layer0Elem3Elem11Value2
  {
    public static bool Check (UInt32 Value, Variables TheVariables)
    {
      bool MyCondition = (Value == 1);
      if(MyCondition)
        TheVariables.Digest = true;
      return (MyCondition);
    }
  }

}
