namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Layer0Elem1Elem1 is a group that has 1 element
	/// </summary>
	public class Layer0Elem1Elem1 : Group
	{

		/// <summary>
		/// The constructor allocates objects for each of the 1 element
		/// </summary>
		public Layer0Elem1Elem1(Variables theVariables) : base(theVariables)
		{			
			// Typ is the fixed identifier for this group.
			Typ = 8473285500738797592;

			Elems = new Element[1];
			Elems[0] = new Layer0Elem1Elem1Elem0(theVariables);
		}

		/// <summary>
		/// This method executes this element		
		/// </summary>
		public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
		{
			// This is the opposite of the training-sequence group: it runs only when isTS is
			// false, so only one of the two can apply.
			if (TheVariables.isTS) return false;
            
			foreach (Element element in Elems)
				if (element.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun)) return true;

			return false;
		}
	}
}
