/*
 * Recognises a Type value of 0 when Fmt is 0 or 1. On a match it sets PacketType to MemRead and
 * starts a pending transaction at the current Timestamp, labelled MemRead.
 */
using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem4Value1
    {
        public static bool Check(uint Value, Variables TheVariables)
        {
            bool DataValid = Value == 0;
            DataValid &= ((TheVariables.Fmt == 0) || (TheVariables.Fmt == 1));
            if (DataValid)
            {
                TheVariables.PacketType = (int)Variables.Type.MemRead;

                TheVariables.PendingTransactions.StartTransaction(TheVariables.Timestamp);
                TheVariables.PendingTransactions.AddText("MemRead");
            }
            return DataValid;
        }
    }
}
