namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem3Elem17Elem5:Group
	{
		public Layer0Elem3Elem17Elem5(Variables theVariables):base(theVariables)
		{
			Typ = 8473285500738863224;
			Elems = new Element[5]{ new Layer0Elem3Elem17Elem5Elem0(theVariables),//  0x7C Completer ID
									new Layer0Elem3Elem17Elem5Elem1(theVariables),//  0x80 Reserved
									new Layer0Elem3Elem17Elem5Elem2(theVariables),//  0x81 Extended Register Number
									new Layer0Elem3Elem17Elem5Elem3(theVariables),//  0x82 Register Number
									new Layer0Elem3Elem17Elem5Elem4(theVariables)};//  0x83 Reserved
		}

		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			// This layout is decoded only when TypeB is 4 or 5; for any other type no bits are
			// consumed.
			if ((TheVariables.TypeB != 4) && (TheVariables.TypeB != 5))
				return false;
			// Fields run in header order, 4 + 4 + 6 + 2 bits after the completer ID; a true result
			// from any field stops the rest.
			foreach (Element el in Elems)
				if(el.Execute(Data, mask,ref DataPtr,ignoreBufferUnderrun))
					return true;
			return false;
		}
	} // end class
} // end namespace
