// Stand-in for the third-party UI library Crownwood.DotNetMagic (not available here):
// a button of a CommandBar; each CommandBarItem showing it follows its state.
using System;
using System.Drawing;

namespace Crownwood.DotNetMagic.Controls.Command
{
	public class ButtonCommand : CommandBase
	{
		private string text = "";
		private string tooltip = "";
		private Image image = null;
		private bool enabled = true;
		private ButtonStyle buttonStyle = ButtonStyle.PushButton;

		public event EventHandler Click;

		public string Text
		{
			get { return this.text; }
			set { this.text = value; this.OnChanged(); }
		}

		public string Tooltip
		{
			get { return this.tooltip; }
			set { this.tooltip = value; this.OnChanged(); }
		}

		public Image Image
		{
			get { return this.image; }
			set { this.image = value; this.OnChanged(); }
		}

		public bool Enabled
		{
			get { return this.enabled; }
			set { this.enabled = value; this.OnChanged(); }
		}

		public ButtonStyle ButtonStyle
		{
			get { return this.buttonStyle; }
			set { this.buttonStyle = value; this.OnChanged(); }
		}

		internal void PerformClick()
		{
			if (this.enabled && this.Click != null) this.Click(this, EventArgs.Empty);
		}
	}
}
