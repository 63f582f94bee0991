namespace Agilent.BRARENIA.ALDEREL.Components
{
	/// <summary>
	/// How a numeric value is shown in and read from a text box. The callers use several
	/// spellings; spellings of one coding share one value.
	/// </summary>
	public enum NUMERIC_VALUE_TEXTBOX_CODING
	{
		HEX = 0,
		Hex = HEX,
		HEXADECIMAL = HEX,
		HEXADECIMAL_CODING = HEX,
		BINARY = 1,
		BIN = BINARY,
		Bin = BINARY,
		DEC = 2,
		Dec = DEC,
		/// <summary>
		/// the plain value, written in decimal
		/// </summary>
		VALUE = DEC,
		/// <summary>
		/// the bytes of the value as characters, most significant byte first
		/// </summary>
		STRING_CODING = 3
	}
}
