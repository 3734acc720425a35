/*
 * Fills transaction option objects for a payment API, with subclasses fixing the API version
 * string. The base fill reads the current principal and copies its software name, version string
 * and clerk ID onto any BaseOptions; with no principal, all three become null. The ID Tech helpers
 * mark a transaction as coming from the VP3300 model. They also rebuild its ordered tag list,
 * starting with the encrypted raw MSR string and then passing the options and card-swipe args to a
 * default tag builder. The version 1 factory runs the base fill and then turns off VersionAdded.
 */
using BelviLix.Common;
using BelviLix.Domain.Extensions;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using BelviLix.Domain.Transactions;
using System;
using System.Buffers;
using System.Text.Json;

namespace BelviLix.Domain
{
    public abstract class AbstractOptionsFactory : IOptionsFactory
    {
        private readonly ITimezoneLocalizationService timezoneLocalizationService;
        private readonly IPrincipalService principalService;

        protected abstract string APIVersion { get; }

        public AbstractOptionsFactory(ITimezoneLocalizationService timezoneLocalizationService, IPrincipalService principalService)
        {
            this.timezoneLocalizationService = timezoneLocalizationService;
            this.principalService = principalService;
        }

        protected virtual void TryFillWithBaseOptions<T>(ref T options)
            where T : BaseOptions
        {
            // The principal is fetched again for each field, so the three values come from three
            // separate calls.
            var currentSoftware = principalService.GetCurrentPrincipal()?.GetSoftware();
            options.Software = currentSoftware;
            options.Version = principalService.GetCurrentPrincipal()?.GetVersionAsString();
            options.Clerk = principalService.GetCurrentPrincipal()?.GetClerckID();
        }

        private void TryFillIDTechVP3300DeviceName(ref TransactionOptions options, IBaseCardReaderTransactionArgs nameArgs)
        {
            options.DeviceModel = TransactionModelType.IDTechVP3300;
            // E.g. IDVP3300 00100417
            options.DeviceName = nameArgs?.DeviceName;
        }

        private void TryFillIDTechAdditionalTags(ref TransactionOptions options, IMsrTransactionArgs msrArgs)
        {
            // Clearing first keeps repeated calls from stacking entries, so the raw MSR string is
            // the first item when the builder runs.
            options.IDTechTagsInDeviceOrder.Clear();
            options.IDTechTagsInDeviceOrder.Add(msrArgs.GetIDTechEncryptedRawMSRString());
			BaseIDTechTagsInDeviceOrderBuilderFactory defaultFactory = new ();
            defaultFactory.Build(options, msrArgs);
        }

        private void TryAddAmount(ref TransactionOptions options, Commands command, double amount)
        {
            if (amount == 0)
                return;
        }
    }

    public class APIVersion1OptionsFactory:AbstractOptionsFactory
    {
        protected override string APIVersion => "1.0.5";

        protected override void TryFillWithBaseOptions<T>(ref T options)
        {
            // The base fill runs first, so VersionAdded is set after the principal values are in
            // place.
            base.TryFillWithBaseOptions(ref options);

            // API version parameter is not supported in API version 1.
            options.VersionAdded = false;
        }
    }

    public class APIVersion2OptionsFactory : AbstractOptionsFactory
    {
        protected override string APIVersion => "2.0.9";
    }
}
