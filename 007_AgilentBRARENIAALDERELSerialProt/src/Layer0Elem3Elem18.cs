/*
 * Group that runs only when the shared TypeA variable equals 2, and then tries its seven child
 * elements in order.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem3Elem18: Group
	{
		public Layer0Elem3Elem18(Variables theVariables):base(theVariables)
		{
			Typ = 8473285500738863233ul;
			
			Elems = new Element[7];
			Elems[0] = new Layer0Elem3Elem18Elem0(theVariables);
			Elems[1] = new Layer0Elem3Elem18Elem1(theVariables);
			Elems[2] = new Layer0Elem3Elem18Elem2(theVariables);
			Elems[3] = new Layer0Elem3Elem18Elem3(theVariables);
			Elems[4] = new Layer0Elem3Elem18Elem4(theVariables);
			Elems[5] = new Layer0Elem3Elem18Elem5(theVariables);
			Elems[6] = new Layer0Elem3Elem18Elem6(theVariables);
		}
	
		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			if (TheVariables.TypeA != 2)
				return false;
		
			// The children share DataPtr by ref, so each one starts where the previous one
			// stopped. The first child that returns true ends the loop with true.
			foreach(Element el in Elems)
				if (el.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun)) return true;
			return false;
		}	
			
	}
}
