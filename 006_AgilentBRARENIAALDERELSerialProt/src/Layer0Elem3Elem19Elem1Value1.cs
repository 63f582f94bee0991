/*
 * Tests whether a raw completion status equals 0; Layer0Elem3Elem19Elem1.ExecuteValue turns a
 * match into value ID 187, shown as SC.
 */
using Agilent.BRARENIA.Summit.Protocol;
using Agilent.BRARENIA.Summit.Protocol.PCIExpress;
using Agilent.BRARENIA.Summit.Protocol.PCIExpress.SplitTransactions;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem3Elem19Elem1Value1
	{
		public static bool Check(uint Value, Variables TheVariables)
		{
			bool result = Value == 0;
			return result;
		}
	}
}
