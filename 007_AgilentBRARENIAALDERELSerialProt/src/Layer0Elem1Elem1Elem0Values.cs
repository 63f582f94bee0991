/*
 * Each class tests a 16-bit value against one constant and, on a match, writes a packet type into
 * TheVariables: 284 gives 17, 316 gives 18, 74 and 181 both give 21, and 503 writes nothing.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem1Elem1Elem0Value1
	{
		public static bool Check(uint Value,Variables TheVariables)
		{
			bool matches = Value==(284);
			// PacketType changes only on a match, so a failed check keeps whatever an earlier
			// check stored.
			if(matches) TheVariables.PacketType=17;
			return matches;
		}
	}
	public class Layer0Elem1Elem1Elem0Value2
	{
		public static bool Check(uint Value,Variables TheVariables)
		{
			bool matches = Value==(316);
			if(matches) TheVariables.PacketType=18;
			return matches;
		}
	}
	public class Layer0Elem1Elem1Elem0Value3
	{
		public static bool Check(uint Value,Variables TheVariables)
		{
			bool matches = Value==(74);
			if(matches) TheVariables.PacketType=21;
			return matches;
		}
	}
	public class Layer0Elem1Elem1Elem0Value4
	{
		public static bool Check(uint Value,Variables TheVariables)
		{
			bool matches = Value==(181);
			if(matches) TheVariables.PacketType=21;
			return matches;
		}
	}
	public class Layer0Elem1Elem1Elem0Value5
	{
		public static bool Check(uint Value,Variables TheVariables)
		{
			bool matches = Value==(503);
			if(matches)
			{
			}
			return matches;
		}
	}
}
