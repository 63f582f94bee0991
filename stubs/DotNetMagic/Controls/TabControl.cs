// Stand-in for the third-party UI library Crownwood.DotNetMagic (not available here):
// its tab control, on top of the WinForms one.
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
	public class TabControl : System.Windows.Forms.TabControl
	{
		public bool BoldSelectedPage { get; set; }

		public bool PositionTop
		{
			get { return this.Alignment == TabAlignment.Top; }
			set { this.Alignment = value ? TabAlignment.Top : TabAlignment.Bottom; }
		}

		public bool TextTips
		{
			get { return this.ShowToolTips; }
			set { this.ShowToolTips = value; }
		}
	}
}
