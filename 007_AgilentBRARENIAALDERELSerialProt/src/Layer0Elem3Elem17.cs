/*
 * Groups six child elements under one node and, when the shared TypeB variable allows, runs them
 * in array order against the data. It stops at the first child whose Execute returns true.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem3Elem17:Group
	{
		public Layer0Elem3Elem17(Variables theVariables):base(theVariables)
		{
			Typ = 8473285500738863213;
			Elems = new Element[6]{ new Layer0Elem3Elem17Elem0(theVariables),
									new Layer0Elem3Elem17Elem1(theVariables),
									new Layer0Elem3Elem17Elem2(theVariables),
									new Layer0Elem3Elem17Elem3(theVariables),
									new Layer0Elem3Elem17Elem4(theVariables),
									new Layer0Elem3Elem17Elem5(theVariables)};
		}

		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			// Only TypeB below 3, or exactly 4 or 5, gets past this guard. For example, TypeB 3 or
			// 6 returns false with DataPtr untouched.
			if ((TheVariables.TypeB >= 3) && (TheVariables.TypeB != 4) && (TheVariables.TypeB != 5))
				return false;
			foreach (Element el in Elems)
				if(el.Execute(Data, mask,ref DataPtr,ignoreBufferUnderrun))
					return true;
			return false;
		}
	} // end class
} // end namespace
