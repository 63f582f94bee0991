/*
 * Group that is tried only when the shared VendorMsg flag is set. It then runs its three children
 * in order over a shared data pointer and returns true at the first child that does, else false.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem3Elem18Elem6: Group
	{
		public Layer0Elem3Elem18Elem6(Variables theVariables):base(theVariables)
		{
			Typ = 8473285500738863276ul;
			
			Elems = new Element[3];
			Elems[0] = new Layer0Elem3Elem18Elem6Elem0(theVariables);
			Elems[1] = new Layer0Elem3Elem18Elem6Elem1(theVariables);
			Elems[2] = new Layer0Elem3Elem18Elem6Elem2(theVariables);
		}

		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			if (!TheVariables.VendorMsg)
				return false;
		
			foreach(Element el in Elems)
				if (el.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun)) return true;
			return false;
		}	
			
	}
}
