/*
 * Groups four child elements that run only when TheVariables.VCField is true; the first child
 * whose Execute returns true ends the loop and makes the group succeed.
 */
using Agilent.BRARENIA.ALDEREL;
using static Agilent.BRARENIA.ALDEREL.ProtocolInterface;
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem2Elem2 : Group
	{
		public	Layer0Elem2Elem2(Variables theVariables) : base(theVariables)
		{
			Typ = 8473285500738863157;
				Elems = new Element[4];
			Elems[0] = new Layer0Elem2Elem2Elem0(theVariables);
			Elems[1] = new Layer0Elem2Elem2Elem1(theVariables);
			Elems[2] = new Layer0Elem2Elem2Elem2(theVariables);
			Elems[3] = new Layer0Elem2Elem2Elem3(theVariables);
		}
		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			// With VCField false the group returns false before any child sees the data.
			if(TheVariables.VCField == false)
				return false;
			foreach(Element e in Elems)
				if(e.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun))
					return true;
			return false;
		}
	}
}
