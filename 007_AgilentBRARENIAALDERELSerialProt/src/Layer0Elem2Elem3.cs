/*
 * Wraps one child field that runs only when TheVariables.VCField is false and DLLPType is neither
 * 0 nor 16; the group succeeds exactly when the child's Execute returns true.
 */
using Agilent.BRARENIA.ALDEREL;
using static Agilent.BRARENIA.ALDEREL.ProtocolInterface;
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem2Elem3 : Group
	{
		public	Layer0Elem2Elem3(Variables theVariables) : base(theVariables)
		{
			Typ = 8473285500738863162;
				Elems = new Element[1];
			Elems[0] = new Layer0Elem2Elem3Elem0(theVariables);
		}
		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			// The VCField test here is the opposite of Layer0Elem2Elem2's gate, so the two
			// conditions exclude each other.
			if((TheVariables.VCField == true) || (TheVariables.DLLPType == 0) || (TheVariables.DLLPType == 16))
				return false;
			foreach(Element e in Elems)
				if(e.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun))
					return true;
			return false;
		}
	}
}
