namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Memory page; it has no settings yet and saves its section empty.
	/// </summary>
	public class MemoryDisplay : SectionTestPage
	{
		public static string PAGE_NAME = "Memory";

		public MemoryDisplay(ExerciserTest testfather)
			: base(testfather, PAGE_NAME, ExerciserTest.TEST_PAGE.TEST_PAGE_MEMORY, SaveControl.SAVEITEMS.MEMORY_SETUP, "MemorySetup", "Memory Setup")
		{
		}
	}
}
