/*
 * Routes new deep-link parameters to either the card-reading or the manual payment popup after the
 * base handler has processed them. Swipe and manual entry are never offered directly, and the
 * form's visibility type follows the _isOpeningManual flag.
 */
using BelviLix.Common;
using BelviLix.Domain.Repositories;
using BelviLix.Domain.Services;
using BelviLix.Card.Models;
using XamarinForms.AwesomeInput;
using BelviLix.Domain.Models;
using System.Reactive.Linq;

namespace BelviLix
{
    public partial class DeepLinkFastNewTransactionFlowViewModel : AbstractNewTransactionFlow
    {
        readonly IDeepLinkFastKickstarter Kickstarter;
        readonly IKickstarterDeepLinkArgsProvider DeepLinkArgsProvider;
        readonly IVP3300Manager CardReaderManager;

        /// <summary>
        /// True_Manually_Editable while manual entry is being opened, otherwise False_Card_Locked.
        /// </summary>
        NewTransactionFormVisibilityType ScreenAccessibility
        {
            get
            {
                return _isOpeningManual
                    ? NewTransactionFormVisibilityType.True_Manually_Editable
                    : NewTransactionFormVisibilityType.False_Card_Locked;
            }
        }

        public override void OnManagedDispose()
        {
            base.OnManagedDispose();
            Kickstarter.OnNewDeepLinkParameters -= Kickstarter_OnNewDeepLinkParameters;
        }

        /// <summary>
        /// Precedence: the provider's skip flag forces manual payment; otherwise card reading is
        /// chosen unless the visibility type is manual-only, which also falls back to manual
        /// payment.
        /// </summary>
        void Kickstarter_OnNewDeepLinkParameters(DeepLinkFastParameters p)
        {
            base.Kickstarter_OnNewDeepLinkParameters(p);
            var asArgs = p.ToInternalArgs();
            // Stored before routing so either popup opens with the deep link's transaction type.
            transactionType = asArgs.TransactionType;
            if (DeepLinkArgsProvider.ShouldSkipTransactions)
            {
                OpenThisPopupFromManualPaymentAsync(asArgs);
                return;
            }
            if (!ScreenAccessibility.IsManualPaymentOnly())
            {
                OpenThisPopupFromCardReadingAsync(asArgs);
                return;
            }
            OpenThisPopupFromManualPaymentAsync(asArgs);
        }

        bool _isOpeningSwipe;
        bool _isOpeningManual;

        /// <summary>
        /// Both entry points report false, so this flow is entered only through deep-link
        /// parameters.
        /// </summary>
        public override bool CanOpenSwipe => false;

        public override bool CanOpenManual => false;
    }

}
