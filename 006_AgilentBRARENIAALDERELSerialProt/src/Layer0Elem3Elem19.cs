namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	#region Element 0/3/19
	/// <summary>
	/// Lower Address - decoding element.
	/// </summary>
	public class Layer0Elem3Elem19 : Group
	{
		#region constructor
		public Layer0Elem3Elem19( Variables theVariables ) : base( theVariables )
		{
			Typ = 8473285500738797746;
			// The array order is the order in which the sub elements are tried in Execute.
			Elems = new Element[8];
			Elems[0] = new Layer0Elem3Elem19Elem0( theVariables );
			Elems[1] = new Layer0Elem3Elem19Elem1( theVariables );
			Elems[2] = new Layer0Elem3Elem19Elem2( theVariables );
			Elems[3] = new Layer0Elem3Elem19Elem3( theVariables );
			Elems[4] = new Layer0Elem3Elem19Elem4( theVariables );
			Elems[5] = new Layer0Elem3Elem19Elem5( theVariables );
			Elems[6] = new Layer0Elem3Elem19Elem6( theVariables );
			Elems[7] = new Layer0Elem3Elem19Elem7( theVariables );
		}
		#endregion
		#region execute
		/// <summary>
		/// Returns false without running any sub element unless TypeB is 10 or 11. The first sub
		/// element that returns true ends the loop, so later ones are skipped.
		/// </summary>
		public override bool Execute( byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun )
		{
			// skip execution under certain conditions
			if( (TheVariables.TypeB != 10 && TheVariables.TypeB != 11) ) { return false; }

			// go through all remaining elements and continue processing
			foreach( Element elem in Elems )
			{
				// the first true result stops the processing
				// no other elements are executed
				if( elem.Execute( Data, mask, ref DataPtr, ignoreBufferUnderrun ) ) return true;
			}
			// Reached only when every sub element returned false.
			return false;
		}
		#endregion
	}
	#endregion
}
