/*
 * Accepts Type value 10 only with Fmt 0 and then sets PacketType to Completion. Unlike the request
 * checks, it starts no pending transaction.
 */
using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem4Value10
    {
        public static bool Check(uint Value, Variables TheVariables)
        {
            bool DataValid = Value == 10;
            DataValid &= (TheVariables.Fmt == 0);
            if (DataValid)
            {
                TheVariables.PacketType = (int)Variables.Type.Completion;
            }
            return DataValid;
        }
    }
}
