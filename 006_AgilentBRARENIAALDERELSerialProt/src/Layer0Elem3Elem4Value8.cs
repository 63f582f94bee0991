/*
 * Matches Type value 5 only with Fmt 0. It then sets PacketType to ConfigRead and starts a pending
 * transaction at the current Timestamp, labelled CfgRead1.
 */
using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem4Value8
    {
        public static bool Check(uint Value, Variables TheVariables)
        {
            bool DataValid = Value == 5;
            DataValid &= (TheVariables.Fmt == 0);
            if (DataValid)
            {
                TheVariables.PacketType = (int)Variables.Type.ConfigRead;

                TheVariables.PendingTransactions.StartTransaction(TheVariables.Timestamp);
                TheVariables.PendingTransactions.AddText("CfgRead1");
            }
            return DataValid;
        }
    }
}
