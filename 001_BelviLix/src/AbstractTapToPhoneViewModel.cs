using System;
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Services;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;
namespace BelviLix
{
    /// <summary>
    /// Base for the popup that steers the merchant to the contactless acceptance app; each platform
    /// subclass supplies how the installed app is opened.
    /// </summary>
    public abstract class AbstractTapToPhoneViewModel : PopupViewModel
    {
        private readonly ITransactionService transactionService;
        private readonly ITapToPhoneService tapToPhoneService;
        private readonly ITapToPhonePlatformService tapToPhonePlatformService;
        private Command _understandCommand;
        private Command _dontShowAgainCommand;
        private Command _openPlayStoreCommand;
        public Command _open;

        /// <summary>
        /// Implement the proper way to open the installed TapToPhone app based on platform.
        /// </summary>
        protected abstract Task OnOpenInstalledTapToPhone();

        public bool IsTapToPhoneButtonVisible { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        #region Constructor
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AbstractTapToPhoneViewModel(
            ITransactionService transactionService,
            ITapToPhonePlatformService tapToPhonePlatformService,
            ITapToPhoneService tapToPhoneService
            )
        {
            this.tapToPhonePlatformService = tapToPhonePlatformService;
            this.transactionService = transactionService;
            this.tapToPhoneService = tapToPhoneService;
            UnderstandCommand = new Command(HandleUnderstandAndDontShowAgain);
            DontShowAgainCommand = new Command(HandleUnderstandAndDontShowAgain);
            OpenPlayStoreCommand = new Command(HandleOpenPlayStore);
            Open = new Command(OnOpenAction);
        }
        #endregion

        private ITransactionService TransactionService { [MethodImpl(MethodImplOptions.NoInlining)] get => transactionService; }

        private ITapToPhoneService TapToPhoneService { [MethodImpl(MethodImplOptions.NoInlining)] get => tapToPhoneService; }

        private ITapToPhonePlatformService TapToPhonePlatformService { [MethodImpl(MethodImplOptions.NoInlining)] get => tapToPhonePlatformService; }

        public bool IsAtLeastAndroid14 { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public string Message { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public bool IsTapToPhoneInstalled { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// The "don't show again" check box.
        /// </summary>
        public bool IsDontShowAgainChecked { get; set; }

        public Command UnderstandCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public Command DontShowAgainCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public Command OpenPlayStoreCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Open play store on specific app url
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleOpenPlayStore()
        {
            TapToPhonePlatformService.OpenPlayStore();
        }

        /// <summary>
        /// Open the TapToPhone view and mark do not show again to true if the user has checked it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void HandleUnderstandAndDontShowAgain()
        {
            try
            {
            //Check if want to save
            var dontShowAgain = await TransactionService.GetDontShowTapToPhoneAgain();

            // Local setting is written only when it differs from the checkbox, so an unchanged
            // choice costs no storage write.
            if (dontShowAgain != IsDontShowAgainChecked)
            {
                //Update locally
                await TransactionService.SetDontShowTapToPhoneAgain(IsDontShowAgainChecked);
            }

            //If check on Don't show Again, we need to update
            if (IsDontShowAgainChecked)
            {
                //Send request to update
                await TapToPhoneService.SetDoNotShowTapToPhoneAgain(Config.Current.MerchantToken, IsDontShowAgainChecked);
            }


            // Runs after both awaits, so the popup stays open until local and remote updates
            // finish; an exception in either skips the close.
            ClosePopup();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Triggers task to Open tap to phone installed in the System
        /// </summary>
        public Command Open { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Async void so it can back a Command; exceptions from the subclass open call are not
        /// observed by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void OnOpenAction(object e)
        {
            // Each platform decides how to launch the installed app, so the base class only
            // forwards here.
            await OnOpenInstalledTapToPhone();
        }
    }
}
