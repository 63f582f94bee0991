/*
 * Matches raw Fmt value 2 for Layer0Elem3Elem2.ExecuteValue, which then reports ID 0x45.
 * TheVariables is not read, and the empty block adds no side effect.
 */
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;
using GlobalFunctions = Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalFunctions;
using ProtocolInterface = Agilent.BRARENIA.ALDEREL.ProtocolInterface;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Summary description for Layer0Elem3Elem2Value3.
	/// </summary>
	public class Layer0Elem3Elem2Value3
	{
		public static bool Check(uint Value, Variables TheVariables)
		{
			bool CheckOk = (Value==2)? true : false;
			if (CheckOk)
			{
			}
			return CheckOk;
		}

		public Layer0Elem3Elem2Value3()
		{
		}


	}
}
