// Stand-in for the third-party UI library Crownwood.DotNetMagic (not available here):
// the base of the commands a CommandBar shows.
using System;

namespace Crownwood.DotNetMagic.Controls.Command
{
	public abstract class CommandBase
	{
		internal event EventHandler Changed;

		protected void OnChanged()
		{
			if (this.Changed != null) this.Changed(this, EventArgs.Empty);
		}
	}
}
