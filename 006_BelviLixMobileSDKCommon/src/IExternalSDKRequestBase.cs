using System.Runtime.CompilerServices;

namespace BelviLix.Mobile.SDK.Common
{
    /// <summary>
    /// Describes a request.
    /// </summary>
    public interface IExternalSDKRequestBase
    {
        /// <summary>
        /// <see langword="true"/> is valid, <see langword="false"/> otherwise.
        /// </summary>
        bool IsValid { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        /// <summary>
        /// The validation errors that is null if valid, and contains error messages if invalid.
        /// </summary>
        string[] ValidationErrors { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
