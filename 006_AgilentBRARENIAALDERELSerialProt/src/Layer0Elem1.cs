namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	///<summary>
	/// Layer0Elem1 is a group that has 2 elements
	///</summary>
	public class Layer0Elem1 : Group
	{
	
		///<summary>
		/// The constructor allocates objects for each of the 2 elements
		///</summary>
		public Layer0Elem1(Variables theVariables) : base(theVariables)
		{			
			// Typ is the fixed identifier for this group.
			Typ = 8473285500738797574;

			Elems = new Element[2];
			Elems[0] = new Layer0Elem1Elem0(theVariables);
			Elems[1] = new Layer0Elem1Elem1(theVariables);
		}

		///<summary>
		/// This method executes this element		
		///</summary>
		public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
		{
			// Neither child is tried unless the current symbol is marked as COM.
			if (!TheVariables.isCOM) return false;
            
			// The children are tried in order: the training-sequence branch first, then the other
			// branch.
			foreach (Element element in Elems)
				if (element.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun)) return true;

			return false;
		}
	}
}
