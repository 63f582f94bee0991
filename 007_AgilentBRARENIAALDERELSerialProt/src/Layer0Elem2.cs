/*
 * Groups five child elements behind one gate: when TheVariables.isDLLP is false the group reports
 * no match, and otherwise it offers the data to each child in array order, succeeding as soon as
 * one child's Execute returns true.
 */
using Agilent.BRARENIA.ALDEREL;
using static Agilent.BRARENIA.ALDEREL.ProtocolInterface;
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem2 : Group
	{
		public	Layer0Elem2(Variables theVariables) : base(theVariables)
		{
			Typ = 8473285500738863134;
				// The order of this array is the order in which Execute tries the children.
				Elems = new Element[5];
			Elems[0] = new Layer0Elem2Elem0(theVariables);
			Elems[1] = new Layer0Elem2Elem1(theVariables);
			Elems[2] = new Layer0Elem2Elem2(theVariables);
			Elems[3] = new Layer0Elem2Elem3(theVariables);
			Elems[4] = new Layer0Elem2Elem4(theVariables);
		}
		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			if(TheVariables.isDLLP == false)
				return false;
			foreach(Element e in Elems)
				if(e.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun))
					return true;
			return false;
		}
	}
}
