/*
 * Configures the manual payment screen for the deep-link fast flow. Its initial transaction
 * arguments come from the deep-link provider, and check payment is locked out: the selector, the
 * form and editing are hidden or disabled and the selection can never become true. The back button
 * is labelled with a name looked up from the current deep-link principal. New deep-link parameters
 * reopen this popup with the converted arguments until disposal detaches the handler.
 */
using System;
using BelviLix.Card.Models;
using BelviLix.Card.Services.VP3300;
using BelviLix.Common;
using BelviLix.Domain.Args;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Common.Models;
using BelviLix.Redpot.Services;
using BelviLix.Mobile.Common.Services;
using XamarinForms.AwesomeInput;

namespace BelviLix
{
   public partial class DeepLinkFastManualViewModel : AbstractManualViewModel
    {
        readonly IKickstarterDeepLinkArgsProvider DeepLinkArgsProvider;
        readonly IDeepLinkFastKickstarter Kickstarter;
        readonly ITransactionService TransactionService;

        public override bool IsCheckSelected
        {
            // Any assigned value is discarded and false is stored instead.
            set => base.IsCheckSelected = false;
        }

        /// <summary>
        /// The base result never survives: deep-link args replace it when available, otherwise a
        /// fresh TransactionBaseArgs does.
        /// </summary>
        protected override void ProvideInitialArgs(ref IBaseTransactionArgs args)
        {
            base.ProvideInitialArgs(ref args);
            if (DeepLinkArgsProvider.TryToProvideArgs(out var converted) && converted != null)
            {
                args = converted;
                return;
            }
            args = new TransactionBaseArgs();
        }

        public override bool IsCheckEditable => false;

        public override bool CardOrCheckSelectorVisible => false;

        public override bool IsCheckFormVisible => false;

        /// <summary>
        /// Maps the deep-link principal to a display name; an unmapped principal gives an empty
        /// string, so LeftText reads "Return to " with nothing after it.
        /// </summary>
        string PrincipalKey
        {
            get
            {
                var principal = Kickstarter.DeepLinkFastParameters.principal;
                var umap = UrlSchemeModel.MapUrlToPrincipal;
                if (umap.ContainsKey(principal)) return umap[principal];
                return String.Empty;
            }
        }

        /// <summary>
        /// Built on every read; a null or malformed success_url makes the Uri constructor throw.
        /// </summary>
        Uri RedirectUrl
        {
            get => new Uri(Kickstarter.DeepLinkFastParameters.success_url);
        }

        /// <summary>
        /// Created on first access and reused after that, with the deep-link Bluetooth title and
        /// message.
        /// </summary>
        IPermissionViewModel _permissionViewModel;
        public override IPermissionViewModel PermissionViewModel
        {
            get
            {
                if (_permissionViewModel == null) 
                {
                    _permissionViewModel = new PermissionViewModel(
                        AppConsts.DeepLinkFastManual_BluetoothAccessRequest_Title,
                        AppConsts.DeepLinkFastManual_BluetoothAccessRequest_Message);
                }
                return _permissionViewModel;
            }
        }

        public override string LeftIcon => DeepLinkAssetProvider.BackArrowIcon;
        public override string LeftText => $"Return to {PrincipalKey}"; 


        public override void OnManagedDispose()
        {
            base.OnManagedDispose();
            Kickstarter.OnNewDeepLinkParameters -= Kickstarter_OnNewDeepLinkParameters;
        }

        /// <summary>
        /// Each new set of deep-link parameters reopens the manual payment popup with the converted
        /// arguments.
        /// </summary>
        void Kickstarter_OnNewDeepLinkParameters(DeepLinkFastParameters obj)
        {
            OpenThisPopupFromManualPaymentAsync(ID, obj.ToInternalArgs());
        }
    }
}
