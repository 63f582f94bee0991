namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// TC/VC mapping page; it has no settings yet and saves its section empty.
	/// </summary>
	public class MappingDisplay : SectionTestPage
	{
		public static string PAGE_NAME = "VC Mapping";

		public MappingDisplay(ExerciserTest testfather)
			: base(testfather, PAGE_NAME, ExerciserTest.TEST_PAGE.TEST_PAGE_VC_MAPPING, SaveControl.SAVEITEMS.TCVCMAPPING_SETUP, "TCVCMappingSetup", "TC/VC Mapping")
		{
		}
	}
}
