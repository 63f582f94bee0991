/*
 * Tries two child elements in order and stops at the first that succeeds, but only when the shared
 * DLLPType is 0x00 or 0x10; any other type fails at once without touching DataPtr.
 */
using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem2Elem1 : Group
	{
		public Layer0Elem2Elem1(Variables theVariables):base(theVariables)
		{

			Typ = 8473285500738863154;
			Elems = new Element[2]{
			new Layer0Elem2Elem1Elem0(theVariables),
			new Layer0Elem2Elem1Elem1(theVariables)
			};
		}
		public override bool Execute(Byte [] Data, Byte [] mask,ref int DataPtr, bool ignoreBufferUnderrun)
		{
			if (TheVariables.DLLPType != 0x00 && TheVariables.DLLPType != 0x10)
				return false; 
			
			foreach (Element ele in Elems)
			{
				if (ele.Execute(Data,mask, ref DataPtr,ignoreBufferUnderrun))
					return true;
				
			}
			return false;
		}
	}
}
