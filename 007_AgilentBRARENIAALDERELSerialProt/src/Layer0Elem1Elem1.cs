/*
 * Has one child element and refuses to parse whenever TheVariables.isTS is set. Otherwise it
 * returns the child's Execute result, with DataPtr passed through by reference.
 */
using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem1Elem1 : Group
	{
		public Layer0Elem1Elem1(Variables theVariables) : base(theVariables)
		{
Typ = 0x7597284500020018;
Elems = new Element[1];
Elems[0] = new Layer0Elem1Elem1Elem0(theVariables);
		}
		public override bool Execute(byte[] Data, byte[] mask, ref Int32 DataPtr, bool ignoreBufferUnderrun)
		{
if (TheVariables.isTS) return false;

foreach (Element E in Elems)
{
if (E.Execute(Data,mask,ref DataPtr, ignoreBufferUnderrun)) return true;
}
return false;
		}
	}
}
