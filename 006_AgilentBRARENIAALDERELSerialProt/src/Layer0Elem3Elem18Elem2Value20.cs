/*
 * Static Check matches Value 65 only when TheVariables.RoutingType is 4, and changes no shared
 * state.
 */
using ProtocolInterface;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// TpElem3Elem18Elem2Value20
	/// </summary>
	public class Layer0Elem3Elem18Elem2Value20
	{
		public static bool Check(uint Value, Variables TheVariables)
		{
			bool result;
			result=(Value==65 && TheVariables.RoutingType==4);
			return result;
		}
		public Layer0Elem3Elem18Elem2Value20()
		{
		}
	}
}
