/*
 * Parses only when TheVariables.isCOM is set. It then tries its two child elements in order on the
 * shared DataPtr and returns true at the first one whose Execute succeeds.
 */
using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem1 : Group
	{
		public Layer0Elem1(Variables theVariables) : base(theVariables)
		{
Typ = 0x7597284500020006;
Elems = new Element[2];
Elems[0] = new Layer0Elem1Elem0(theVariables);
Elems[1] = new Layer0Elem1Elem1(theVariables);
		}
		public override bool Execute(byte[] Data, byte[] mask, ref Int32 DataPtr, bool ignoreBufferUnderrun)
		{
if (!TheVariables.isCOM) return false;

foreach (Element E in Elems)
{
if (E.Execute(Data,mask,ref DataPtr, ignoreBufferUnderrun)) return true;
}
return false;
		}
	}
}
