/*
 * Static Check accepts Value 37 only while TheVariables.RoutingType is 4; otherwise it returns
 * false.
 */
using ProtocolInterface;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// TpElem3Elem18Elem2Value6
	/// </summary>
	public class Layer0Elem3Elem18Elem2Value6
	{
		public static bool Check(uint Value, Variables TheVariables)
		{
			bool result;
			result=(Value==37 && TheVariables.RoutingType==4);
			return result;
		}
		public Layer0Elem3Elem18Elem2Value6()
		{
		}
	}
}
