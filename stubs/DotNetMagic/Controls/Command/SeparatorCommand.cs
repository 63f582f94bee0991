// Stand-in for the third-party UI library Crownwood.DotNetMagic (not available here):
// a separator between the buttons of a CommandBar.
namespace Crownwood.DotNetMagic.Controls.Command
{
	public class SeparatorCommand : CommandBase
	{
	}
}
