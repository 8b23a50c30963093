// Stand-in for the licence protector's token resolver: it resolves a type's metadata token in
// the running module.
using System;

namespace RuntimeHelpersX
{
    internal static class TokenResolver
    {
        internal static RuntimeTypeHandle SAGRPhUHkrTOO(int token)
        {
            return typeof(TokenResolver).Module.ResolveType(token).TypeHandle;
        }
    }
}
