/*
 * Decodes one of two alternative child fields, and only when the shared RoutingType variable
 * equals 2. The children are tried in array order, and the first whose Execute returns true ends
 * the search with true.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem3Elem18Elem5 : Group
	{
			public Layer0Elem3Elem18Elem5(Variables theVariables): base(theVariables)
		{
			this.Typ = 8473285500738797735;
			this.Elems = new Element[2];
			  this.Elems[0] = new Layer0Elem3Elem18Elem5Elem0(theVariables);  
			  this.Elems[1] = new Layer0Elem3Elem18Elem5Elem1(theVariables); 
		}
	
	public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
		{
			if (TheVariables.RoutingType != 2) return false;
			foreach (Element El in this.Elems)
				if (El.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun)) return true;
			return false;
	}
	}
}
