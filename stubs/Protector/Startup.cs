// Stand-in for the licence protector's start-up hook, which the licence runtime calls when it
// starts. There is nothing to start here, so the hook does nothing.
namespace Bootstrap
{
    internal static class Startup
    {
        internal static void Initialize()
        {
        }
    }
}
