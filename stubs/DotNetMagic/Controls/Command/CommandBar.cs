// Stand-in for the third-party UI library Crownwood.DotNetMagic (not available here):
// a toolbar showing a list of commands, on top of the WinForms ToolStrip.
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls.Command
{
	/// <summary>
	/// Mirrors Commands into the ToolStrip's items at matching indexes: a CommandBarItem for each
	/// ButtonCommand, a separator otherwise; removing a command disposes its shown item.
	/// </summary>
	public class CommandBar : ToolStrip
	{
		private CommandCollection commands;

		public CommandBar()
		{
			this.commands = new CommandCollection(this);
		}

		public Collection<CommandBase> Commands
		{
			get { return this.commands; }
		}

		private class CommandCollection : Collection<CommandBase>
		{
			private CommandBar bar;

			public CommandCollection(CommandBar bar)
			{
				this.bar = bar;
			}

			protected override void InsertItem(int index, CommandBase item)
			{
				base.InsertItem(index, item);
				ToolStripItem shown;
				if (item is ButtonCommand) shown = new CommandBarItem((ButtonCommand)item);
				else shown = new ToolStripSeparator();
				this.bar.Items.Insert(index, shown);
			}

			protected override void RemoveItem(int index)
			{
				base.RemoveItem(index);
				ToolStripItem shown = this.bar.Items[index];
				this.bar.Items.RemoveAt(index);
				shown.Dispose();
			}

			protected override void ClearItems()
			{
				while (this.Count > 0) this.RemoveItem(this.Count - 1);
			}
		}
	}
}
