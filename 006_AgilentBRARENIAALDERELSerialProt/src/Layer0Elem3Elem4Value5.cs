/*
 * Matches Type value 2 only with Fmt 2. It then sets PacketType to IOWrite and starts a pending
 * transaction at the current Timestamp, labelled I/O-Write.
 */
using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem4Value5
    {
        public static bool Check(uint Value, Variables TheVariables)
        {
            bool DataValid = Value == 2;
            DataValid &= (TheVariables.Fmt == 2);
            if (DataValid)
            {
                TheVariables.PacketType = (int)Variables.Type.IOWrite;

                TheVariables.PendingTransactions.StartTransaction(TheVariables.Timestamp);
                TheVariables.PendingTransactions.AddText("I/O-Write");
            }
            return DataValid;
        }
    }
}
