// Stand-in for the Boo.Lang runtime library, which no registry serves here: RaycastPlayer imports its namespace
// and calls nothing in it.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices { }
}
