// Stand-in for the program's hidden string table. The real texts stay hidden: every text call
// answers a placeholder made from the id alone, and every flag reads as unset.
namespace StringResources
{
    internal static class StringLookup
    {
        internal static string GetString(int id)
        {
            return "s" + id;
        }

        internal static bool IsFlagSet(int id)
        {
            return false;
        }

        internal static bool IsDisabled(int id)
        {
            return false;
        }
    }
}
