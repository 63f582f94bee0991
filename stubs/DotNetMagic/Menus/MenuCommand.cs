// Stand-in for the third-party UI library Crownwood.DotNetMagic (not available here):
// a menu command, on top of the WinForms menu item (text "-" is a separator).
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Menus
{
	public class MenuCommand : MenuItem
	{
		public MenuCommand(string text) : base(text)
		{
		}

		public ImageList ImageList { get; set; }

		public int ImageIndex { get; set; } = -1;
	}
}
