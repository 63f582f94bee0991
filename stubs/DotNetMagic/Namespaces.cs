// Stand-in for the third-party UI library Crownwood.DotNetMagic (not available here).
// The program imports these two namespaces of the library but uses no type from them;
// a namespace reaches a referencing assembly only through a type declared in it.
namespace Crownwood.DotNetMagic.Framework
{
	internal static class NamespaceAnchor
	{
	}
}

namespace Crownwood.DotNetMagic.Docking
{
	internal static class NamespaceAnchor
	{
	}
}
