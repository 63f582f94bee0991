/*
 * Decodes one of seven alternative child elements, and only when the shared TypeA variable equals
 * 2. Execute tries the children in array order, passing the same data pointer by reference, and
 * returns true at the first child that reports success, so an earlier child wins when several
 * would match.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem3Elem18 : Group
	{
			public Layer0Elem3Elem18(Variables theVariables): base(theVariables)
		{
			this.Typ = 8473285500738797697;
			this.Elems = new Element[7];
			  this.Elems[0] = new Layer0Elem3Elem18Elem0(theVariables);  
			  this.Elems[1] = new Layer0Elem3Elem18Elem1(theVariables);  
			  this.Elems[2] = new Layer0Elem3Elem18Elem2(theVariables);  
			  this.Elems[3] = new Layer0Elem3Elem18Elem3(theVariables);  
			  this.Elems[4] = new Layer0Elem3Elem18Elem4(theVariables);  
			  this.Elems[5] = new Layer0Elem3Elem18Elem5(theVariables);  
			  this.Elems[6] = new Layer0Elem3Elem18Elem6(theVariables); 
		}
	
	public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
		{
			if (TheVariables.TypeA != 2) return false;
			foreach (Element El in this.Elems)
				if (El.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun)) return true;
			return false;
	}
	}
}
