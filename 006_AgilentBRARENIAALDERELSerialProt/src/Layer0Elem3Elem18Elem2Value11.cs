/*
 * Static Check accepts only Value 25 with TheVariables.RoutingType 3; every other pair yields
 * false, with no side effects.
 */
using ProtocolInterface;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// TpElem3Elem18Elem2Value11
	/// </summary>
	public class Layer0Elem3Elem18Elem2Value11
	{
		public static bool Check(uint Value, Variables TheVariables)
		{
			bool result;
			result=(Value==25 && TheVariables.RoutingType==3);
			return result;
		}
		public Layer0Elem3Elem18Elem2Value11()
		{
		}
	}
}
