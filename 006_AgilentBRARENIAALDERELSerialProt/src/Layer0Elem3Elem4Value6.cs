/*
 * Matches Type value 4 only with Fmt 0. It then sets PacketType to ConfigRead and starts a pending
 * transaction at the current Timestamp, labelled CfgRead0.
 */
using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem4Value6
    {
        public static bool Check(uint Value, Variables TheVariables)
        {
            bool DataValid = Value == 4;
            DataValid &= (TheVariables.Fmt == 0);
            if (DataValid)
            {
                TheVariables.PacketType = (int)Variables.Type.ConfigRead;

                TheVariables.PendingTransactions.StartTransaction(TheVariables.Timestamp);
                TheVariables.PendingTransactions.AddText("CfgRead0");
            }
            return DataValid;
        }
    }
}
