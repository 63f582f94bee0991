namespace Agilent.BRARENIA.ALDEREL.Components
{
	/// <summary>
	/// Numeric up/down box of the Tallalor controls.
	/// </summary>
	public class TallalorNumericUpDown : System.Windows.Forms.NumericUpDown
	{
	}
}
