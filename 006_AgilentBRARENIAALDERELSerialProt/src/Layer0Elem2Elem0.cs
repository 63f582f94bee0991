/*
 * Groups five field decoders under one type code and runs them only while TheVariables.isDLLP is
 * set.
 */
using System;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{public class Layer0Elem2 : Group
    {
        public Layer0Elem2(Variables theVariables) : base(theVariables)
        {
            Typ = 8473285500738797598UL;
            Elems = new Element[]
            {
                new Layer0Elem2Elem0(theVariables), 
                new Layer0Elem2Elem1(theVariables), 
                new Layer0Elem2Elem2(theVariables), 
                new Layer0Elem2Elem3(theVariables), 
                new Layer0Elem2Elem4(theVariables)
            };
        }
        public override bool Execute(Byte[] Data, Byte[] mask, ref UInt32 DataPtr, bool ignoreBufferUnderrun)
        {
            if (!TheVariables.isDLLP)
            {
                return false;
            }
            // The elements run in array order and share one DataPtr. The first element whose
            // Execute returns true ends the loop with true; false is returned only after all five
            // return false.
            foreach (Element elem in Elems)
            {
                if (elem.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
