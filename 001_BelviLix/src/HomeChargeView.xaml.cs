/*
 * Shows the charge amount input with its own on-screen keyboard, bound to a HomeViewModel. The
 * constructor links the keyboard to the input and hands the view model a callback that refreshes
 * the currency symbol. Keyboard events resize the input only on small displays.
 */
using BelviLix.Modules.Home;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    public partial class HomeChargeView : BindableContentView<HomeViewModel>, IKeyboardHandler
    {
        /// <summary>
        /// Compared with the display height in pixels: at most 960 on Android or 1280 elsewhere
        /// counts as small.
        /// </summary>
        private double smallDeviceResolution => Device.RuntimePlatform == Device.Android ? 960 : 1280;

        public HomeChargeView(HomeViewModel vm) : base(vm)
        {
            // Must come first so the named input and keyboard exist before they are linked.
            InitializeComponent();
            chargeAmountKeyboard.SetBindableChargeAmount(chargeAmountInput);
            vm.SetRefreshCurrencySymbolDelegate(RefreshCurrencySymbolInsideChargeAmount);
        }


        public void OnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
            // Layout changes are marshalled to the UI thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (DeviceDisplay.MainDisplayInfo.Height <= smallDeviceResolution)
                {
                    // Only the top margin changes: 10 while the keyboard is open, 57 when it is
                    // closed.
                    chargeAmountInput.Margin =  keyboardOpen ? 
                        new Thickness(chargeAmountInput.Margin.Left, 10, chargeAmountInput.Margin.Right, chargeAmountInput.Margin.Bottom) : 
                        new Thickness(chargeAmountInput.Margin.Left, 57, chargeAmountInput.Margin.Right, chargeAmountInput.Margin.Bottom);

                    chargeAmountInput.AmountFontSize = keyboardOpen ? Dimens.ChargeAmountSmallTextFontSize : Dimens.ChargeAmountBigTextFontSize;
                    chargeAmountInput.CurrencyFontSize = keyboardOpen ? Dimens.ChargeAmountSmallCurrencyFontSize : Dimens.ChargeAmountSmallCurrencyFontSize;
                }
            });
        }

        private void RefreshCurrencySymbolInsideChargeAmount()
        {
            chargeAmountInput.SetCurrencySymbol();
        }

    }
}
