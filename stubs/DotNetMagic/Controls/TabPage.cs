// Stand-in for the third-party UI library Crownwood.DotNetMagic (not available here):
// a page of its tab control, on top of the WinForms one.
using System.Drawing;

namespace Crownwood.DotNetMagic.Controls
{
	public class TabPage : System.Windows.Forms.TabPage
	{
		public Color InactiveBackColor { get; set; }
		public Color InactiveTextBackColor { get; set; }
		public Color InactiveTextColor { get; set; }
		public Color SelectBackColor { get; set; }
		public Color SelectTextBackColor { get; set; }
		public Color SelectTextColor { get; set; }

		public string Title
		{
			get { return this.Text; }
			set { this.Text = value; }
		}

		public string ToolTip
		{
			get { return this.ToolTipText; }
			set { this.ToolTipText = value; }
		}

		public bool Selected
		{
			get
			{
				System.Windows.Forms.TabControl owner = this.Parent as System.Windows.Forms.TabControl;
				return owner != null && owner.SelectedTab == this;
			}
			set
			{
				System.Windows.Forms.TabControl owner = this.Parent as System.Windows.Forms.TabControl;
				if (value && owner != null) owner.SelectedTab = this;
			}
		}
	}
}
