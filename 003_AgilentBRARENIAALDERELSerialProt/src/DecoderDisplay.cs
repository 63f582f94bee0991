namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Decoder setup page; it has no settings yet and saves its section empty.
	/// </summary>
	public class DecoderDisplay : SectionTestPage
	{
		public static string PAGE_NAME = "Decoder";

		public DecoderDisplay(ExerciserTest testfather)
			: base(testfather, PAGE_NAME, ExerciserTest.TEST_PAGE.TEST_PAGE_DECODER, SaveControl.SAVEITEMS.DECODER_SETUP, "DecoderSetup", "Decoder Setup")
		{
		}
	}
}
