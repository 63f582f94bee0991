/*
 * Static Check returns true only when Value is 68 and TheVariables.RoutingType is 4, leaving the
 * shared variables untouched.
 */
using ProtocolInterface;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// TpElem3Elem18Elem2Value25
	/// </summary>
	public class Layer0Elem3Elem18Elem2Value25
	{
		public static bool Check(uint Value, Variables TheVariables)
		{
			bool result;
			result=(Value==68 && TheVariables.RoutingType==4);
			return result;
		}
		public Layer0Elem3Elem18Elem2Value25()
		{
		}
	}
}
