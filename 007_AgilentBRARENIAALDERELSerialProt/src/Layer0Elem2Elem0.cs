/*
 * Decodes a group of three child elements by trying each in order and stopping at the first whose
 * Execute succeeds; the group reports failure only when every child fails.
 */
using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem2Elem0 : Group
	{
		public Layer0Elem2Elem0(Variables theVariables):base(theVariables)
		{

			Typ = 8473285500738863135;
			Elems = new Element[3]{
			new Layer0Elem2Elem0Elem0(theVariables),
			new Layer0Elem2Elem0Elem1(theVariables),
			new Layer0Elem2Elem0Elem2(theVariables)
			};
		}
		public override bool Execute(Byte [] Data, Byte [] mask,ref int DataPtr, bool ignoreBufferUnderrun)
		{
			
			foreach (Element ele in Elems)
			{
				if (ele.Execute(Data,mask, ref DataPtr,ignoreBufferUnderrun))
					return true;
				
			}
			return false;
		}
	}
}
