// Stand-in for the third-party UI library Crownwood.DotNetMagic (not available here).
namespace Crownwood.DotNetMagic.Controls.Command
{
	public enum ButtonStyle
	{
		PushButton,
		CheckButton
	}
}
