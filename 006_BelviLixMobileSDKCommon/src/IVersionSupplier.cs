/*
 * Declares one method that returns a System.Version for implementers to supply.
 */
using System.Runtime.CompilerServices;

namespace BelviLix.Mobile.SDK.Common
{
    public interface IVersionSupplier
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Version Version();
    }
}
