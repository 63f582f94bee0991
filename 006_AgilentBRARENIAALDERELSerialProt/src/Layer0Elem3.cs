/*
 * Groups 23 sub-elements that decode only when the shared isTLP flag is set. The data goes to each
 * sub-element in list order, and the group stops at the first one that reports completion.
 */
using Agilent.OpenAccess;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem3: Group
	{
		public Layer0Elem3(Variables theVariables):base(theVariables) 
		{
			Typ = 0x759728450001003D;
			Elems = new Element[23];
			Elems[0] = new Layer0Elem3Elem0(theVariables);
			Elems[1] = new Layer0Elem3Elem1(theVariables);
			Elems[2] = new Layer0Elem3Elem2(theVariables);
			Elems[3] = new Layer0Elem3Elem3(theVariables);
			Elems[4] = new Layer0Elem3Elem4(theVariables);
			Elems[5] = new Layer0Elem3Elem5(theVariables);
			Elems[6] = new Layer0Elem3Elem6(theVariables);
			Elems[7] = new Layer0Elem3Elem7(theVariables);
			Elems[8] = new Layer0Elem3Elem8(theVariables);
			Elems[9] = new Layer0Elem3Elem9(theVariables);
 			Elems[10] = new Layer0Elem3Elem10(theVariables);
			Elems[11] = new Layer0Elem3Elem11(theVariables);
			Elems[12] = new Layer0Elem3Elem12(theVariables);
			Elems[13] = new Layer0Elem3Elem13(theVariables);
			Elems[14] = new Layer0Elem3Elem14(theVariables);
			Elems[15] = new Layer0Elem3Elem15(theVariables);
			Elems[16] = new Layer0Elem3Elem16(theVariables);
			Elems[17] = new Layer0Elem3Elem17(theVariables);
			Elems[18] = new Layer0Elem3Elem18(theVariables);
			Elems[19] = new Layer0Elem3Elem19(theVariables);
			Elems[20] = new Layer0Elem3Elem20(theVariables);
			Elems[21] = new Layer0Elem3Elem21(theVariables);
			Elems[22] = new Layer0Elem3Elem22(theVariables);
		}
		
		public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
		{
			// Non-TLP packets skip the whole group and leave DataPtr untouched.
			if (!TheVariables.isTLP) return false;
		
			foreach (Element elem in Elems)
			{
				// A true result ends the group at once, so later sub-elements do not run for this
				// packet; false after the loop means none completed.
				if (elem.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun)) {
					return true;
				}
			}
			return false;
		}
	}
}
