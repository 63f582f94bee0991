/*
 * Static Check returns true only when Value is 27 and TheVariables.RoutingType is 5; otherwise it
 * returns false.
 */
using ProtocolInterface;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// TpElem3Elem18Elem2Value12
	/// </summary>
	public class Layer0Elem3Elem18Elem2Value12
	{
		public static bool Check(uint Value, Variables TheVariables)
		{
			bool result;
			result=(Value==27 && TheVariables.RoutingType==5);
			return result;
		}
		public Layer0Elem3Elem18Elem2Value12()
		{
		}
	}
}
