using System;


namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	///<summary>
	/// a field checks to see if the value is Init_FC1_P
	///</summary>
	public class Layer0Elem2Elem0Elem1Value1
	{
		/// <summary>
		/// The Value1 to Value9 checks only compare and never set PacketType. Their names are the
		/// only record of the type each value stands for.
		/// </summary>
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool ret = Value == 0x08;
			return ret;
		}
	}

	///<summary>
	/// a field checks to see if the value is Init_FC1_NP
	///</summary>
	public class Layer0Elem2Elem0Elem1Value2
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool ret = Value == 0x0A ;
			return ret;
		}
	}

	///<summary>
	/// a field checks to see if the value is Init_FC1_Cpl
	///</summary>
	public class Layer0Elem2Elem0Elem1Value3
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool ret = Value == 0x0C;
			return ret;
		}
	}

	///<summary>
	/// a field checks to see if the value is Init_FC2_P
	///</summary>
	public class Layer0Elem2Elem0Elem1Value4
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool ret = Value == 0x18;
			return ret;
		}
	}
	
	///<summary>
	/// a field checks to see if the value is Init_FC2_NP
	///</summary>
	public class Layer0Elem2Elem0Elem1Value5
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool ret = Value == 0x1A;
			return ret;
		}
	}

	///<summary>
	/// a field checks to see if the value is Init_FC2_Cpl
	///</summary>
	public class Layer0Elem2Elem0Elem1Value6
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool ret = Value == 0x1C;
			return ret;
		}
	}

	///<summary>
	/// a field checks to see if the value is UpdateFC_P
	///</summary>
	public class Layer0Elem2Elem0Elem1Value7
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			// 0x10 here has the same value as the NAK constant in the data-link type checks. The
			// two are told apart only by which field runs.
			bool ret = Value == 0x10;
			return ret;
		}
	}

	///<summary>
	/// a field checks to see if the value is UpdateFC_NP
	///</summary>
	public class Layer0Elem2Elem0Elem1Value8
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool ret = Value == 0x12;
			return ret;
		}
	}

	///<summary>
	/// a field checks to see if the value is UpdateFC_Cpl
	///</summary>
	public class Layer0Elem2Elem0Elem1Value9
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool ret = Value == 0x14;
			return ret;
		}
	}

	
}
