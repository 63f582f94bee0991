/*
 * Static Check accepts Value 127 under RoutingType 0, 2, 3 or 4, and sets TheVariables.VendorMsg
 * only when it matches; otherwise it returns false without side effects.
 */
using ProtocolInterface;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// TpElem3Elem18Elem2Value19
	/// </summary>
	public class Layer0Elem3Elem18Elem2Value19
	{
		public static bool Check(uint Value, Variables TheVariables)
		{
			bool result;
			result=(Value==127 && (TheVariables.RoutingType==0 || TheVariables.RoutingType==2 || TheVariables.RoutingType==3 || TheVariables.RoutingType==4));
			if(result)
				TheVariables.VendorMsg = true; 
			return result;
		}
		public Layer0Elem3Elem18Elem2Value19()
		{
		}
	}
}
