/*
 * Group that is tried only when the shared RoutingType variable equals 2. It then runs its single
 * child on the current data pointer and passes that child's result straight up.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem3Elem18Elem5: Group
	{
		public Layer0Elem3Elem18Elem5(Variables theVariables):base(theVariables)
		{
			Typ = 8473285500738863271ul;
			
			Elems = new Element[1];
			Elems[0] = new Layer0Elem3Elem18Elem5Elem0(theVariables);
		}

		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			if (TheVariables.RoutingType != 2)
				return false;
		
			foreach(Element el in Elems)
				if (el.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun))
					return true;
			return false;
		}	
			
	}
}
