/*
 * Holds six child elements and, only while TheVariables.isTS is set, tries them in order,
 * returning true at the first child whose Execute succeeds.
 */
using System.Text.RegularExpressions;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem1Elem0
		: Group
	{
		public Layer0Elem1Elem0(Variables theVariables) : base(theVariables)
		{
			Typ = 0x75950c7299dea187UL;
			Elems = new Element[6]; Elems[0] = new Layer0Elem1Elem0Elem0(theVariables); Elems[1] = new Layer0Elem1Elem0Elem1(theVariables); Elems[2] = new Layer0Elem1Elem0Elem2(theVariables); Elems[3] = new Layer0Elem1Elem0Elem3(theVariables); Elems[4] = new Layer0Elem1Elem0Elem4(theVariables); Elems[5] = new Layer0Elem1Elem0Elem5(theVariables); 
		}
		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			if (!TheVariables.isTS)
				return false;
			Element[] Elems = this.Elems;
			// All children share DataPtr by reference, so any advance one child makes carries over
			// to the next one tried and to the caller.
			for(int ElemIndex=0;ElemIndex<Elems.Length;ElemIndex++)
				if(Elems[ElemIndex].Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun))
					return true;
			return false;
		}
	}
}
