/*
 * Recognises Type value 1 when Fmt is 0 or 1. On a match it sets PacketType to MemRead, the same
 * type as value 0, and starts a pending transaction labelled MemRead/Lock.
 */
using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem4Value2
    {
        public static bool Check(uint Value, Variables TheVariables)
        {
            bool DataValid = Value == 1;
            DataValid &= ((TheVariables.Fmt == 0) || (TheVariables.Fmt == 1));
            if (DataValid)
            {
                TheVariables.PacketType = (int)Variables.Type.MemRead;

                TheVariables.PendingTransactions.StartTransaction(TheVariables.Timestamp);
                TheVariables.PendingTransactions.AddText("MemRead/Lock");
            }
            return DataValid;
        }
    }
}
