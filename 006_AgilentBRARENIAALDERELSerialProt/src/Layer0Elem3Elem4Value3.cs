/*
 * Recognises Type value 0 with Fmt 2 or 3. On a match it sets PacketType to MemWrite and starts a
 * pending transaction at the current Timestamp, labelled MemWrite.
 */
using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem4Value3
    {
        public static bool Check(uint Value, Variables TheVariables)
        {
            bool DataValid = Value == 0;
            DataValid &= ((TheVariables.Fmt == 2) || (TheVariables.Fmt == 3));
            if (DataValid)
            {
                TheVariables.PacketType = (int)Variables.Type.MemWrite;

                TheVariables.PendingTransactions.StartTransaction(TheVariables.Timestamp);
                TheVariables.PendingTransactions.AddText("MemWrite");
            }
            return DataValid;
        }
    }
}
