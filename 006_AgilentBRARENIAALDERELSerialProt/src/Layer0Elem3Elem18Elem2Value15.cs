/*
 * Static Check accepts Value 51 only when TheVariables.RoutingType is 0, with no effect on the
 * shared variables.
 */
using ProtocolInterface;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// TpElem3Elem18Elem2Value15
	/// </summary>
	public class Layer0Elem3Elem18Elem2Value15
	{
		public static bool Check(uint Value, Variables TheVariables)
		{
			bool result;
			result=(Value==51 && TheVariables.RoutingType==0);
			return result;
		}
		public Layer0Elem3Elem18Elem2Value15()
		{
		}
	}
}
