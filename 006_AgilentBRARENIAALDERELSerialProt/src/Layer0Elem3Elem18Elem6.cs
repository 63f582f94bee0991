/*
 * Decodes one of three alternative child fields, and only when the shared VendorMsg flag is true.
 * The children are tried in array order, and the first whose Execute returns true ends the search
 * with true; RoutingType is not tested here.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem3Elem18Elem6 : Group
	{
			public Layer0Elem3Elem18Elem6(Variables theVariables): base(theVariables)
		{
			this.Typ = 8473285500738797741;
			this.Elems = new Element[3];
			  this.Elems[0] = new Layer0Elem3Elem18Elem6Elem0(theVariables);  
			  this.Elems[1] = new Layer0Elem3Elem18Elem6Elem1(theVariables);  
			  this.Elems[2] = new Layer0Elem3Elem18Elem6Elem2(theVariables); 
		}
	
	public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
		{
			if (TheVariables.VendorMsg == false) return false;
			foreach (Element El in this.Elems)
				if (El.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun)) return true;
			return false;
	}
	}
}
