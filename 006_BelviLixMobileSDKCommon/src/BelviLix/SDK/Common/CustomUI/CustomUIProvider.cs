/*
 * Declares an empty public class whose only member is a parameterless constructor, with no state.
 */
using System.Runtime.CompilerServices;

namespace BelviLix.SDK.Common.CustomUI
{
    public class CustomUIProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CustomUIProvider()
        {
        }
    }
}
