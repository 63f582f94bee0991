/*
 * Matches raw Fmt value 1 for Layer0Elem3Elem2.ExecuteValue, which then reports ID 0x44.
 * TheVariables is not read, and the empty block adds no side effect.
 */
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;
using GlobalFunctions = Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalFunctions;
using ProtocolInterface = Agilent.BRARENIA.ALDEREL.ProtocolInterface;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Summary description for Layer0Elem3Elem2Value2.
	/// </summary>
	public class Layer0Elem3Elem2Value2
	{
		public static bool Check(uint Value,Variables TheVariables)
		{
			bool CheckOk = (Value==1)? true : false;
			if (CheckOk)
			{
			}
			return CheckOk;
		}

		public Layer0Elem3Elem2Value2()
		{
		}


	}
}
