namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Error setup and log page; it has no settings yet and saves its section empty.
	/// </summary>
	public class ErrorDisplay : SectionTestPage
	{
		public enum SUPPORTED_FRIEND_INFORMATION { GETNAKERRORENABLE };

		public static string PAGE_NAME = "Error";

		public ErrorDisplay(ExerciserTest testfather)
			: base(testfather, PAGE_NAME, ExerciserTest.TEST_PAGE.TEST_PAGE_ERROR, SaveControl.SAVEITEMS.ERROR_SETUP, "ErrorSetup", "Error Setup")
		{
		}

		public override object[] getFriendInformation(object[] request)
		{
			// GETNAKERRORENABLE: no NAK error detection is set up on this page.
			return new object[] { false };
		}
	}
}
