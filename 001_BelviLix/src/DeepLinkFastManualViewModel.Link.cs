using System;
using BelviLix.Domain.Args;
using BelviLix.Domain.Services;

namespace BelviLix
{
    /// <summary>
    /// The fast link's manual form, made by its module (DeepLinkFastModule) over the kickstarter,
    /// its arguments and the app's transaction service: each new set of the link's parameters fills
    /// the form (its amount and additional info).
    /// </summary>
    public partial class DeepLinkFastManualViewModel
    {
        public DeepLinkFastManualViewModel()
        {
            DeepLinkArgsProvider = DIContainer.Instance.Resolve<IKickstarterDeepLinkArgsProvider>();
            Kickstarter = DIContainer.Instance.Resolve<IDeepLinkFastKickstarter>();
            TransactionService = DIContainer.Instance.Resolve<ITransactionService>();
            Kickstarter.OnNewDeepLinkParameters += Kickstarter_OnNewDeepLinkParameters;
        }

        /// <summary>Names the popup this form shows in.</summary>
        string ID { get; } = Guid.NewGuid().ToString();

        void OpenThisPopupFromManualPaymentAsync(string id, IBaseTransactionArgs args)
        {
            ChargeAmountModel.AmountNumeric = args.ChargeAmount;
            AdditionalInfoViewModel?.Prefill(args);
        }
    }

    /// <summary>
    /// The icons of the deep link's screens.
    /// </summary>
    public static class DeepLinkAssetProvider
    {
        public static string BackArrowIcon => Images.ArrowLeft;
    }
}
