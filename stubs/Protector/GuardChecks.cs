// Stand-in for the licence protector's runtime guard checks, which the licence runtime's classes
// call before their work. There is nothing to guard here, so the hook does nothing.
namespace RuntimeGuards
{
    internal static class GuardChecks
    {
        internal static void Initialize()
        {
        }
    }
}
