/*
 * Describes a version as four read-only integer parts, Major, Minor, Patch and Build, each exposed
 * through a getter marked not to be inlined.
 */
using System.Runtime.CompilerServices;

namespace BelviLix.Mobile.SDK.Common
{
    public interface ISDKSemVerVersion
    {
        int Major { [MethodImpl(MethodImplOptions.NoInlining)] get; }        
        int Minor { [MethodImpl(MethodImplOptions.NoInlining)] get; }        
        int Patch { [MethodImpl(MethodImplOptions.NoInlining)] get; }        
        int Build { [MethodImpl(MethodImplOptions.NoInlining)] get; }        
    }
}
