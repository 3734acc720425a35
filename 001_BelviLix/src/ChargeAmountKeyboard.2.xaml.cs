/*
 * Turns the digit, dot and delete key commands into edits of one shared ChargeAmount, whose
 * FormattedAmount is also shown on the keyboardAmount label. SetBindableChargeAmount has to run
 * before any key is pressed, because every command reads the stored amount and hits a null
 * reference without it. Digit and dot keys go through AddCharToBindalbeText, which keeps the value
 * at or under 999999.99 and allows one decimal separator; the delete key trims the text one
 * character at a time down to "0". The remaining setters only style or enable the named child
 * views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChargeAmountKeyboard : CKGrid
    {
        private ChargeAmount bindableChargeAmount;

        public ChargeAmountKeyboard()
        {
            InitializeComponent();

            Key_1_ClickCommand = new Command(() => AddCharToBindalbeText("1"));
            Key_2_ClickCommand = new Command(() => AddCharToBindalbeText("2"));
            Key_3_ClickCommand = new Command(() => AddCharToBindalbeText("3"));
            Key_4_ClickCommand = new Command(() => AddCharToBindalbeText("4"));
            Key_5_ClickCommand = new Command(() => AddCharToBindalbeText("5"));
            Key_6_ClickCommand = new Command(() => AddCharToBindalbeText("6"));
            Key_7_ClickCommand = new Command(() => AddCharToBindalbeText("7"));
            Key_8_ClickCommand = new Command(() => AddCharToBindalbeText("8"));
            Key_9_ClickCommand = new Command(() => AddCharToBindalbeText("9"));
            Key_0_ClickCommand = new Command(() => AddCharToBindalbeText("0"));
            Key_Dot_ClickCommand = new Command(() => AddCharToBindalbeText("."));

            Key_Del_ClickCommand = new Command(() => DeleteCharFromBindableText());
        }

        public Command Key_1_ClickCommand { get; private set; }
        public Command Key_2_ClickCommand { get; private set; }
        public Command Key_3_ClickCommand { get; private set; }
        public Command Key_4_ClickCommand { get; private set; }
        public Command Key_5_ClickCommand { get; private set; }
        public Command Key_6_ClickCommand { get; private set; }
        public Command Key_7_ClickCommand { get; private set; }
        public Command Key_8_ClickCommand { get; private set; }
        public Command Key_9_ClickCommand { get; private set; }
        public Command Key_0_ClickCommand { get; private set; }
        public Command Key_Dot_ClickCommand { get; private set; }
        public Command Key_Del_ClickCommand { get; private set; }

        public Thickness KeyNumberMargin
        {
            set
            {
                keyboardOne.Margin = value;
                keyboardTwo.Margin = value;
                keyboardThree.Margin = value;
                keyboardFour.Margin = value;
            }
        }

        public double KeyFontSize
        {
            set { keyboardAmount.FontSize = value; }
        }

        public bool CanExecuteClick
        {
            set { boxKeyboardAmount.IsEnabled = value; }
        }

        private ChargeAmount BindableChargeAmount
        {
            set
            {
                bindableChargeAmount = value;
                // The label takes the passed instance itself as its binding source, so it does not
                // depend on this view's BindingContext.
                keyboardAmount.SetBinding(Label.TextProperty, new Binding(nameof(ChargeAmount.FormattedAmount), source: value));
            }
        }

        public void SetBindableChargeAmount(ChargeAmount chargeAmount) => BindableChargeAmount = chargeAmount;

        private void AddCharToBindalbeText(string value)
        {
            decimal maxValue = 999999.99M;
            // Splitting on the separator shows whether a fraction part exists: text without a
            // separator gives one part and text with one gives two, so a second dot key is dropped
            // here.
            string[] keyboardLabelStringArray = bindableChargeAmount.FormattedAmount.Split(AppResource.DecimalSeparator).ToArray();
            if (value == "." && keyboardLabelStringArray.Length > 1)
                return;

            // Convert.ToDecimal parses with the current culture; the candidate is the text with
            // the key appended, so "12" plus "3" gives 123, which is under the cap and stored as
            // "123".
            decimal inputAmount = Convert.ToDecimal(bindableChargeAmount.FormattedAmount + value);
            decimal keyboardLabelAmount = Convert.ToDecimal(bindableChargeAmount.FormattedAmount);

            bool isDot = value == ".";

            if (keyboardLabelStringArray.Length == 1)
            {
                // An empty integer part takes the key character as it is.
                if (keyboardLabelStringArray[0].Length == 0)
                    bindableChargeAmount.Amount = value;
                else
                {
                    // The 999999.99 cap rejects any digit that would exceed it.
                    if (inputAmount <= maxValue)
                        bindableChargeAmount.Amount = inputAmount.ToString();
                }

                // For a dot key, inputAmount.ToString() carries no trailing separator, so when the
                // formatted text shows one it is copied back into Amount so both keep the
                // separator.
                if (isDot && bindableChargeAmount.FormattedAmount.Contains(AppResource.DecimalSeparator))
                    bindableChargeAmount.Amount = bindableChargeAmount.FormattedAmount;
            }
            else
            {
                // The check uses the amount before this key is appended, so "999999.9" still
                // accepts one more digit.
                if (keyboardLabelAmount <= maxValue)
                    bindableChargeAmount.Amount += value;
            }
        }

        private void DeleteCharFromBindableText()
        {
            // Delete works on the displayed text: "0" is left alone, a single other character
            // becomes "0", and longer text loses its last character, so "12.5" becomes "12." and
            // then "12".
            string amount = bindableChargeAmount.FormattedAmount;
            if (amount != "0")
            {
                if (amount.Length == 1)
                    bindableChargeAmount.Amount = "0";
                else
                    bindableChargeAmount.Amount = bindableChargeAmount.FormattedAmount.Remove(bindableChargeAmount.FormattedAmount.Length - 1);
            }
        }
    }
}
