using BelviLix.Authentication;
using BelviLix.Common.Caching;
using BelviLix.Domain;
using BelviLix.Domain.Common.Caching;
using BelviLix.Domain.Common.ErrorHandling;
using BelviLix.Domain.Common.Messaging;
using BelviLix.Domain.Common.Tasks;
using BelviLix.Domain.Interfaces.Services;
using BelviLix.Domain.Interfaces.Services.Tranasctions;
using BelviLix.Domain.Models;
using BelviLix.Models.Bindables;
using BelviLix.Views;
using EXP.Domain.Interfaces.Repositories;
using EXP.Domain.Views;
using System;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// DeepLinkShared
    /// </summary> 
    public static class DeepLinkShared
    {
        #region OnRunFlowBeforeHandleResults

        /// <summary>
        /// OnRunFlowBeforeHandleResults
        /// </summary>
        /// <param name="maybeTransaction">Transaction instance</param>
        /// <param name="RedirectUrl">Uri RedirectUrl</param>
        /// <param name="ProcessedViewModel">TransactionProcessedViewModel instance</param>
        public static void
            OnRunFlowBeforeHandleResults(
            object maybeTransaction,
            Uri RedirectUrl,
            TransactionProcessedViewModel ProcessedViewModel)
        {
        }

        #endregion
    }
}
