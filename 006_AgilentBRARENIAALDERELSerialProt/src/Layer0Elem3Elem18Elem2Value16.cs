/*
 * Static Check returns true only when Value is 0 and TheVariables.RoutingType is 3; every other
 * combination fails.
 */
using ProtocolInterface;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// TpElem3Elem18Elem2Value16
	/// </summary>
	public class Layer0Elem3Elem18Elem2Value16
	{
		public static bool Check(uint Value, Variables TheVariables)
		{
			bool result;
			result=(Value==0 && TheVariables.RoutingType==3);
			return result;
		}
		public Layer0Elem3Elem18Elem2Value16()
		{
		}
	}
}
