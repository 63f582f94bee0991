namespace Agilent.BRARENIA.ALDEREL.Components
{
	/// <summary>
	/// Group box of the Tallalor controls.
	/// </summary>
	public class TallalorGroupBox : System.Windows.Forms.GroupBox
	{
	}
}
