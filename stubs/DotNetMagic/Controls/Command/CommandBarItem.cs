// Stand-in for the third-party UI library Crownwood.DotNetMagic (not available here):
// the toolbar button a CommandBar shows for one ButtonCommand.
using System;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls.Command
{
	/// <summary>
	/// Copies its ButtonCommand's text, tooltip, image, enabled state and check style on every
	/// Changed event, and forwards each click to the command.
	/// </summary>
	public class CommandBarItem : ToolStripButton
	{
		private ButtonCommand command;

		public CommandBarItem(ButtonCommand command)
		{
			this.command = command;
			this.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			this.command.Changed += new EventHandler(this.command_Changed);
			this.command_Changed(this.command, EventArgs.Empty);
		}

		private void command_Changed(object sender, EventArgs e)
		{
			this.Text = this.command.Text;
			this.ToolTipText = this.command.Tooltip;
			this.Image = this.command.Image;
			this.Enabled = this.command.Enabled;
			this.CheckOnClick = (this.command.ButtonStyle == ButtonStyle.CheckButton);
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			this.command.PerformClick();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) this.command.Changed -= new EventHandler(this.command_Changed);
			base.Dispose(disposing);
		}
	}
}
