/*
 * Static Check returns true only for Value 69 under TheVariables.RoutingType 4, with no side
 * effects.
 */
using ProtocolInterface;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// TpElem3Elem18Elem2Value23
	/// </summary>
	public class Layer0Elem3Elem18Elem2Value23
	{
		public static bool Check(uint Value, Variables TheVariables)
		{
			bool result;
			result=(Value==69 && TheVariables.RoutingType==4);
			return result;
		}
		public Layer0Elem3Elem18Elem2Value23()
		{
		}
	}
}
