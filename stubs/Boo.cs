// Stand-in for Boo's runtime (Boo.Lang.Runtime), which NuGet does not serve: the one member that bg_image calls.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Boo's + on two strings joins them.</summary>
		public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }
	}
}
