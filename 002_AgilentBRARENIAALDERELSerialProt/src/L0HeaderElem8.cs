namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	//Auto Value 16: Return Constant
	public class	Layer0Elem8Value1
	{
		//Decide the Validity of Value
		public static bool Check(uint Value, Variables TheVariables)
		{
			// Raw 0 means correct disparity and adds no error.
			bool ReturnVal = (Value == 0);
			return ReturnVal;
		}
	}
	//Auto Value 17: Return Constant
	public class	Layer0Elem8Value2
	{
		//Decide the Validity of Value
		public static bool Check(uint Value, Variables TheVariables)
		{
			bool ReturnVal = (Value == 1);
			// Raw 1 is reported as an "Incorrect Disparity" error on the packet.
			if (ReturnVal == true)
				TheVariables.ErrorVariable.Add("Incorrect Disparity");
			return ReturnVal;
		}
	}
}
