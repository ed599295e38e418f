// Stand-in for Boo's runtime: only the + that iGUICode_menu calls, joining a number and a string as Boo's + does.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(int lhs, string rhs) { return lhs + rhs; }
    }
}
