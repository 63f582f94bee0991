/*
 * Groups two alternative child elements that are tried only when the shared RoutingType equals
 * 0x01. Children are tried in array order, and the first whose Execute returns true ends the call
 * with true.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite{
public class Layer0Elem3Elem18Elem4: Group
{
public Layer0Elem3Elem18Elem4(Variables theVariables) : base(theVariables) 
{
Typ = 8473285500738797732;
Elems = new Element[2];
Elems[0] = new Layer0Elem3Elem18Elem4Elem0(theVariables);
Elems[1] = new Layer0Elem3Elem18Elem4Elem1(theVariables);
}
public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun) {	if (TheVariables.RoutingType != (0x01)) return false;	foreach (Element iter in Elems) 	{		if (iter.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun)) return true;	}
	return false;
}
}
}
