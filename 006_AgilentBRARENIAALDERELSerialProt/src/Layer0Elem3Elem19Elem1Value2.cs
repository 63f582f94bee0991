/*
 * Tests whether a raw completion status equals 1; Layer0Elem3Elem19Elem1.ExecuteValue turns a
 * match into value ID 188, shown as UR.
 */
using Agilent.BRARENIA.Summit.Protocol;
using Agilent.BRARENIA.Summit.Protocol.PCIExpress;
using Agilent.BRARENIA.Summit.Protocol.PCIExpress.SplitTransactions;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem3Elem19Elem1Value2
	{
		public static bool Check(uint Value, Variables TheVariables)
		{
			bool result = Value == 1;
			return result;
		}
	}
}
