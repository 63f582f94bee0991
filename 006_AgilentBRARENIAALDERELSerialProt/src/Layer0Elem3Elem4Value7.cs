/*
 * Matches Type value 4 only with Fmt 2. It then sets PacketType to ConfigWrite and starts a
 * pending transaction at the current Timestamp, labelled CfgWrite0.
 */
using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem4Value7
    {
        public static bool Check(uint Value, Variables TheVariables)
        {
            bool DataValid = Value == 4;
            DataValid &= (TheVariables.Fmt == 2);
            if (DataValid)
            {
                TheVariables.PacketType = (int)Variables.Type.ConfigWrite;

                TheVariables.PendingTransactions.StartTransaction(TheVariables.Timestamp);
                TheVariables.PendingTransactions.AddText("CfgWrite0");
            }
            return DataValid;
        }
    }
}
