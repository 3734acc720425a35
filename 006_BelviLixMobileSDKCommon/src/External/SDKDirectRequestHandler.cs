/*
 * Keeps the transaction service, logger and request of one direct request in get-only properties
 * that are set once by a private constructor, so only code inside the class can create instances.
 * Only Request is public; the service and logger stay private for the class's own processing.
 */
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Services;
using BelviLix.Mobile.SDK.Common.ExternalSDK;
using System.Runtime.CompilerServices;

#nullable enable

namespace BelviLix.Mobile.SDK.Common.External
{
    public partial class SDKDirectRequestHandler : ISDKDirectRequestHandler
    {
        #region constructor
        [MethodImpl(MethodImplOptions.NoInlining)]
        private SDKDirectRequestHandler(ITransactionService transactionService, ISDKBaseRequest request, ILogger logger)
        {
            Service = transactionService; // service
            Logger = logger;
            Request = request; // dto
        }
        #endregion

        #region private properties

        private ITransactionService Service { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        private ILogger Logger { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        
        #endregion

        #region public properties
        public ISDKBaseRequest Request { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        #endregion        
    }
}
