/*
 * Tap-to-phone view model for a new transaction. It hands its three services to the base and also
 * keeps its own references, reachable only through private properties. The command type and
 * transaction arguments arrive as write-only factory functions. Opening the installed tap-to-phone
 * app passes the deep link base address to Launcher.OpenAsync and returns that task unawaited.
 */
using System;
using System.Runtime.CompilerServices;

using Xamarin.Forms;
using Acr.UserDialogs;

using BelviLix.Mobile.Common;
using BelviLix.Mobile.Common.Infrastructure;
using BelviLix.Mobile.Common.Infrastructure.Resources;

using BelviLix.Common;
using BelviLix.Domain.Services;

using BelviLix.Domain;
using BelviLix.Domain.Args;
using Autofac;
using BelviLix.Domain.Infrastructure.Configuration;
using AutoMapper;
using Newtonsoft.Json;

namespace BelviLix
{
    public class NewTransactionTapToPhoneViewModel : AbstractTapToPhoneViewModel
    {
        /// <summary>
        /// Stored as functions, so the value is computed whenever one is invoked rather than fixed
        /// when the setter runs.
        /// </summary>
        private Func<CommandType> _commandProvider;
        private Func<ITapToPhoneTransactionArgs> _dataFunc;
        private readonly ITransactionService _transactionService;
        private readonly ITapToPhoneService _tapToPhoneService;
        private readonly ITapToPhonePlatformService _tapToPhonePlatformService;

        public NewTransactionTapToPhoneViewModel(ITransactionService transactionService,
            ITapToPhonePlatformService tapToPhonePlatformService, ITapToPhoneService tapToPhoneService)
            : base(transactionService, tapToPhonePlatformService, tapToPhoneService)
        {
            // These are the same instances the base receives, stored again in this class's own
            // readonly fields.
            _transactionService = transactionService;
            _tapToPhonePlatformService = tapToPhonePlatformService;
            _tapToPhoneService = tapToPhoneService;
        }
        public Func<CommandType> CommandProvider
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Replaces any earlier provider; there is no getter, so only this class can invoke
                // it.
                _commandProvider = value;
            }
        }
        public Func<ITapToPhoneTransactionArgs> DataProvider
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _dataFunc = value;
            }
        }

        private ITransactionService TransactionService => _transactionService;

        private ITapToPhoneService TapToPhoneService => _tapToPhoneService;

        private ITapToPhonePlatformService TapToPhonePlatformService => _tapToPhonePlatformService;

        /// <summary>
        /// The installed tap-to-phone app is opened through its link.
        /// </summary>
        protected override Task OnOpenInstalledTapToPhone() => Xamarin.Essentials.Launcher.OpenAsync(BelviLix.Data.TapToPhoneExstension.TapToPhoneDeepLinkBaseUrl);
    }
}
