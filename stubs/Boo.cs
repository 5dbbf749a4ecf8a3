// Stand-in for the Boo runtime (Boo.Lang.Runtime), which NuGet does not serve here: only the
// operator that the scripts call, the two operands joined as text.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(object a, object b) { return string.Concat(a, b); }
	}
}
