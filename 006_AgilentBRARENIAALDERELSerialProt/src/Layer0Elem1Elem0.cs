namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	///<summary>
	/// Layer0Elem1Elem0 is a group that has 6 elements
	///</summary>
	public class Layer0Elem1Elem0 : Group
	{
	
		///<summary>
		/// The constructor allocates objects for each of the 6 elements
		///</summary>
		public Layer0Elem1Elem0(Variables theVariables) : base(theVariables)
		{			
			// Typ is the fixed identifier for this group; the value must stay in step with any
			// saved or shown data that refers to it.
			Typ = 8473285500738797575;

			Elems = new Element[6];
			Elems[0] = new Layer0Elem1Elem0Elem0(theVariables);
			Elems[1] = new Layer0Elem1Elem0Elem1(theVariables);
			Elems[2] = new Layer0Elem1Elem0Elem2(theVariables);
			Elems[3] = new Layer0Elem1Elem0Elem3(theVariables);
			Elems[4] = new Layer0Elem1Elem0Elem4(theVariables);
			Elems[5] = new Layer0Elem1Elem0Elem5(theVariables);
		}

		///<summary>
		/// This method executes this element		
		///</summary>
		public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
		{
			// This branch applies only when the current symbol is flagged as a training sequence;
			// otherwise the next group gets to try.
			if (!TheVariables.isTS) return false;
            
			// The first child that accepts the data wins, so the order of the six children decides
			// which one matches.
			foreach (Element element in Elems)
				if (element.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun)) return true;

			return false;
		}
	}
}
