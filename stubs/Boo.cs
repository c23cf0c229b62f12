// Stand-in for Boo's runtime (Boo.Lang.Runtime.RuntimeServices), which the UnityScript compiler's
// output calls; no Boo.Lang package is served. Only the member that the game calls.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// Boo's + on a string and any value: the value's text appended.
		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }
	}
}
