/*
 * Match the raw bit of Layer0Elem3, tried in order by its ExecuteValue: each Check tests one
 * constant and, only on a match, sets TheVariables.AutomaticTag, so 0 clears it, 1 sets it, and
 * any other value leaves it unchanged.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	//////////////////////////////////////////////////////////////////////////////
	//
	// File:		Layer0Elem3Values.cs
	//
	//////////////////////////////////////////////////////////////////////////////
	//
	// Description:
	//
	//	Implementation of the Layer0Elem3 allowed values.
	//
	//////////////////////////////////////////////////////////////////////////////

	public class Layer0Elem3Value1 
	{
		public static bool Check(uint Value, Variables TheVariables ) {

			bool Result = Value == 0;

			if( Result ) {
				TheVariables.AutomaticTag = false;
			}

			return Result;
		}
	}

	public class Layer0Elem3Value2 
	{
		public static bool Check(uint Value, Variables TheVariables ) {

			bool Result = Value == 1;

			if( Result ) {
				TheVariables.AutomaticTag = true;
			}

			return Result;
		}
	}
}
