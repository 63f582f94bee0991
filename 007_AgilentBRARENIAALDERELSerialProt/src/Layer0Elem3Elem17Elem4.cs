
/*
 * Offers two Address fields and succeeds with the first one that accepts the data, but declines at
 * once when TypeB is 3 or more.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem17Elem4 : Group
    {
        public Layer0Elem3Elem17Elem4(Variables theVariables) : base(theVariables)
        {
            Typ = 8473285500738863221;
            Elems = new Element[]
            {
                new Layer0Elem3Elem17Elem4Elem0(theVariables),
                new Layer0Elem3Elem17Elem4Elem1(theVariables)
            };
        }
        public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
        {
            if (TheVariables.TypeB >= 3)
                return false;
            
            // Elem0 is tried before Elem1. Their conditions test bit 0 of Fmt in opposite ways,
            // and the loop returns at the first true result.
            foreach (Element e in Elems)
            {
                if (e.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun))
                    return true;
            }
            
            return false;
        }
    }
}
