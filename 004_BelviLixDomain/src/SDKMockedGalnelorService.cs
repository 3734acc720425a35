using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace BelviLix.Domain
{
    /// <summary>
    /// Developer-kit implementation of IGalnelorService. It is built with no arguments, so it needs no
    /// dependencies.
    /// </summary>
    [SuppressMessage( "ReSharper", "InconsistentNaming" )]
    [SuppressMessage( "ReSharper", "SA1306" )]
    public partial class SDKMockedGalnelorService : BelviLix.Domain.Services.IGalnelorService
    {
        [MethodImpl( MethodImplOptions.NoInlining )]
        public SDKMockedGalnelorService()
        {
        }
    }
}
