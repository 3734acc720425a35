/*
 * Guard contracts that return a bool: one takes no input, and the generic one checks a supplied
 * instance.
 */
using System.Runtime.CompilerServices;
using BelviLix.Common;

namespace BelviLix
{
    public interface IGuardProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Guard();
    }

    public interface IGuardProvider<T>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool Guard (T instance);
    }
}
