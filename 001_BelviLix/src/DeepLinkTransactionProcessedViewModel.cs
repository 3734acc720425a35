/*
 * Once a deep-link transaction is processed, closing the result popup and finishing signature
 * capture both do the same thing instead of the base navigation: they send the browser to
 * RedirectUri, then show the logo page. Brand icon clicks are turned off.
 */
using System;
using System.Threading.Tasks;
using BelviLix.Domain.Services;
using Xamarin.Forms;

namespace BelviLix
{
    public class DeepLinkTransactionProcessedViewModel : TransactionProcessedViewModel
    {
        public override bool IsBrandIconClickEnabled => false;
        /// <summary>
        /// Both handlers read this when they run, so it must be assigned before the popup closes or
        /// signature capture ends.
        /// </summary>
        public Uri RedirectUri { get; set; }
        public DeepLinkTransactionProcessedViewModel(
            ITransactionService transactionService,
            DeepLinkChargeAmountViewModel chargeModel,
            DeepLinkSignatureViewModel signatureModel) : base(chargeModel, signatureModel, transactionService)
        {
        }
        
        public override async Task ClosePopup_Handler()
        {
            await DeepLinkHelper.SendDeepLinkInBrowser(RedirectUri);
            DeepLinkHelper.ShowBelvilixLogoPage();
        }
        public override async Task AfterSignatureCaptureNavigateTo()
        {
            await DeepLinkHelper.SendDeepLinkInBrowser(RedirectUri);
            DeepLinkHelper.ShowBelvilixLogoPage();
        }
    }
}
