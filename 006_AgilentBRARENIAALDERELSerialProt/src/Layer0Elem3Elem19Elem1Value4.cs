/*
 * Tests whether a raw completion status equals 4; Layer0Elem3Elem19Elem1.ExecuteValue turns a
 * match into value ID 190, shown as CA.
 */
using Agilent.BRARENIA.Summit.Protocol;
using Agilent.BRARENIA.Summit.Protocol.PCIExpress;
using Agilent.BRARENIA.Summit.Protocol.PCIExpress.SplitTransactions;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem3Elem19Elem1Value4
	{
		public static bool Check(uint Value, Variables TheVariables)
		{
			bool result = Value == 4;
			return result;
		}
	}
}
