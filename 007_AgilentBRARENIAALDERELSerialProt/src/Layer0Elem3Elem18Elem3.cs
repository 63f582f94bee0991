/*
 * Group wrapping one field. Parsing is skipped when RoutingType rules it out or when a
 * vendor-defined message code has set VendorMsg.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite {
	public class Layer0Elem3Elem18Elem3 : Group {
		public Layer0Elem3Elem18Elem3(Variables theVariables) : base(theVariables) {
			Typ = 0x75972845000200A2;
			Elems = new Element[1];
			Elems[0] = new Layer0Elem3Elem18Elem3Elem0(theVariables);
		}
		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun) {
     // Parses nothing when RoutingType is nonzero and at most 2, or when VendorMsg is set; &&
     // binds tighter than ||.
     if (TheVariables.RoutingType != 0x0 && TheVariables.RoutingType <= 0x2 || TheVariables.VendorMsg) return false;
			foreach (Element e in Elems) if (e.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun)) return true;
			return false;

		}
	}
}
