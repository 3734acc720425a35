/*
 * Combines a SwipeCheckbox with an amount frame, a currency symbol and a ChargeAmountKeyboard, and
 * most setters simply forward to those child views. AmountModel hands one SwipeAmount to the
 * keyboard and binds amountLabel to its FormattedAmount, so keys pressed on the keyboard show in
 * the label. IsAmountEditable swaps the read-only label for the entry and keyboard, while
 * IsAmountEnabled enables the frame and keyboard together. Any change to amountFrame.IsEnabled,
 * from a setter or a tap, recolours the frame through a PropertyChanged handler attached in the
 * constructor.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckboxWithAmount : Grid
    {
        /// <summary>
        /// Kept so SetCurrencySymbol can put the last assigned symbol on the label again whenever
        /// it is called.
        /// </summary>
        private string bindableCurrencySymbol;

        public bool BooleanTrigger
        {
            set { SwipeCheckbox.BooleanTrigger = value; }
        }

        public string CheckboxMessage
        {
            // This text goes to managerSelectExportConfirmationCheckbox, not to SwipeCheckbox like
            // the other forwarding setters.
            set { managerSelectExportConfirmationCheckbox.CheckboxMessage = value; }
        }

        public Color CheckedBackgroundColor
        {
            set { SwipeCheckbox.CheckedBackgroundColor = value; }
        }

        public Color UncheckedBackgroundColor
        {
            set { SwipeCheckbox.UncheckedBackgroundColor = value; }
        }

        public Color CheckedBorderColor
        {
            set { SwipeCheckbox.CheckedBorderColor = value; }
        }

        public Color UncheckedBorderColor
        {
            set { SwipeCheckbox.UncheckedBorderColor = value; }
        }

        public Command ToggleCommand
        {
            set { SwipeCheckbox.ToggleCommand = value; }
        }

        public Color TextColor
        {
            set { SwipeCheckbox.TextColor = value; }
        }

        public double FontSize
        {
            set { SwipeCheckbox.FontSize = value; }
        }

        public string FontFamily
        {
            set { SwipeCheckbox.FontFamily = value; }
        }

        public float CheckboxCornerRadius
        {
            set { SwipeCheckbox.CheckboxCornerRadius = value; }
        }

        public string CurrencySymbol
        {
            set
            {
                // A one-character symbol gets font size 28 and a longer one, such as a
                // three-letter code, gets 22; a null symbol throws at Length.
                amountFrame.FontSize = value.Length == 1 ? 28 : 22;
                bindableCurrencySymbol = value;
                SetCurrencySymbol();
            }
        }

        public ChargeAmountViewModel AmountModel
        {
            set
            {
                chargeAmountKeyboard.SetBindableChargeAmount(value.SwipeAmount);
                // nameof yields only "FormattedAmount", and the path is resolved on
                // value.SwipeAmount as the source, not on this view's BindingContext.
                amountLabel.SetBinding(Label.TextProperty, new Binding(nameof(value.SwipeAmount.FormattedAmount), mode: BindingMode.TwoWay, source: value.SwipeAmount));
            }
        }

        public bool IsCheckboxVisible
        {
            set { SwipeCheckbox.IsVisible = value; }
        }

        public bool IsAmountEditable
        {
            set
            {
                // The label and the entry are never shown together: editable shows the entry, the
                // frame shadow and the keyboard, while non-editable shows only the label.
                amountLabel.IsVisible = !value;
                amountEntry.IsVisible = value;
                amountFrame.HasShadow = value;
                chargeAmountKeyboard.IsVisible = value;
            }
        }

        public bool CanAmountEdit
        {
            // Only the keyboard's input box is enabled or disabled; the keyboard's visibility is
            // unchanged.
            set { chargeAmountKeyboard.CanExecuteClick = value; }
        }

        public bool IsAmountEnabled
        {
            set
            {
                amountFrame.IsEnabled = value;
                chargeAmountKeyboard.IsEnabled = value;
            }
        }

        public double? MaxAmount
        {
            set
            {
            }
        }

        public Command AmountClickCommand
        {
            set { amountFrame.GestureRecognizers.Add(new TapGestureRecognizer() { Command = value }); }
        }

        public CheckboxWithAmount()
        {
            InitializeComponent();
            // Because of this subscription the background follows IsEnabled whatever sets it;
            // until IsEnabled first changes, the frame keeps the colour it started with.
            amountFrame.PropertyChanged += CheckboxWithAmount_PropertyChanged;
        }

        private void CheckboxWithAmount_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(amountFrame.IsEnabled))
                CalculateAmountFrameBackgroundColor();
        }

        private void CalculateAmountFrameBackgroundColor()
        {
            amountFrame.BackgroundColor = amountFrame.IsEnabled ? (Color)Application.Current.Resources["WhiteSmokeColor"] : (Color)Application.Current.Resources["LightGrayColor"];

            // On iOS the state colour is overwritten with WhiteSmokeColor at 40% alpha, so enabled
            // and disabled frames look the same there.
            if (Device.RuntimePlatform == Device.iOS)
                amountFrame.BackgroundColor = ((Color)Application.Current.Resources["WhiteSmokeColor"]).MultiplyAlpha(0.4);
        }

        public void SetCurrencySymbol()
        {
            currencySymbol.Text = bindableCurrencySymbol;
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Re-enabling the frame raises its IsEnabled change, which in turn recolours the
            // background.
            amountFrame.IsEnabled = true;
        }

        public bool ShowCustomCursor
        {
            set
            {
                if (value)
                {
                    customCursor.IsVisible = true;
                    // The label's margin follows the cursor width plus 6 through the converter, so
                    // a cursor 10 wide gives a margin of 16.
                    amountLabel.SetBinding(MarginProperty, new Binding(nameof(customCursor.Width), mode: BindingMode.TwoWay, source: customCursor
                        , converter: new MathExpressionConverter()
                        , converterParameter: "x+6"));
                }
                else
                {
                    customCursor.IsVisible = false;
                }
            }
        }
    }
}
