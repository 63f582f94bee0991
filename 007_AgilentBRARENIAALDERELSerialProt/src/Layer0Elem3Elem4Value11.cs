/*
 * Recognises raw value 10 with TheVariables.Fmt 2 and sets PacketType to PKT_TYPE_Cpl. Unlike the
 * read and write checks, it starts no pending transaction. A failed check leaves the shared state
 * unchanged.
 */
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;
using GlobalFunctions = Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalFunctions;
using ProtocolInterface = Agilent.BRARENIA.ALDEREL.ProtocolInterface;
using GlobalDefines = Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalDefines;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Summary description for Layer0Elem3Elem4Value11.
	/// </summary>
	public class Layer0Elem3Elem4Value11
	{
		public static bool Check(uint Value, Variables TheVariables)
		{
			bool CheckOk =	(Value== 10) && (TheVariables.Fmt==2);
			if(CheckOk)
			{
				TheVariables.PacketType = (int) GlobalDefines.PacketType.PKT_TYPE_Cpl;
			}
			return CheckOk;
		}
		
		public Layer0Elem3Elem4Value11() { }
	}
}
