/*
 * Matches Type value 2 only with Fmt 0. It then sets PacketType to IORead and starts a pending
 * transaction at the current Timestamp, labelled I/O-Read.
 */
using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem4Value4
    {
        public static bool Check(uint Value, Variables TheVariables)
        {
            bool DataValid = Value == 2;
            DataValid &= (TheVariables.Fmt == 0);
            if (DataValid)
            {
                TheVariables.PacketType = (int)Variables.Type.IORead;

                TheVariables.PendingTransactions.StartTransaction(TheVariables.Timestamp);
                TheVariables.PendingTransactions.AddText("I/O-Read");
            }
            return DataValid;
        }
    }
}
