/*
 * Static Check accepts only Value 64 with TheVariables.RoutingType 4, and returns false for all
 * other input.
 */
using ProtocolInterface;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// TpElem3Elem18Elem2Value22
	/// </summary>
	public class Layer0Elem3Elem18Elem2Value22
	{
		public static bool Check(uint Value, Variables TheVariables)
		{
			bool result;
			result=(Value==64 && TheVariables.RoutingType==4);
			return result;
		}
		public Layer0Elem3Elem18Elem2Value22()
		{
		}
	}
}
