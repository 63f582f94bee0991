namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class HelperFunctions
	{
		/// <summary>
		/// The program's key under HKEY_CURRENT_USER.
		/// </summary>
		public static string RegKeyName = @"Software\BRARENIA\ALDEREL\Exerciser";
	}
}
