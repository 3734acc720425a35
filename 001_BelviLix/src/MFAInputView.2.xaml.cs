/*
 * Collects a six-digit code through one entry and mirrors its characters into six underlined
 * labels. Each text change redraws all six labels from the entry text, then hands the new text to
 * the command set through CodeInsertedCommand. Tapping the view or calling InvokeFocus focuses the
 * entry and raises OnFocus with the entry as sender, so listeners see the entry rather than this
 * view.
 */
#pragma warning disable CS9269

#pragma warning disable XC0022

#nullable disable

using System.Runtime.CompilerServices;

namespace BelviLix
{
    public partial class MFAInputView : global::Microsoft.Maui.Controls.ContentView, IFocusableTarget
    {
        private Command codeInsertedCommand;

        public event EventHandler<FocusEventArgs> OnFocus;

        /// <summary>
        /// Replaces the third column definition, so the grid must define at least three columns.
        /// </summary>
        public double MiddleSpacing { set => this.middleSpacingGrid.ColumnDefinitions[2] = new ColumnDefinition(value); }

        public string Code { set => this.codeEntry.Text = value; }

        public Command CodeInsertedCommand { set => this.codeInsertedCommand = value; }

        public Color TextColor
        {
            set => this.digit1.TextColor = this.digit2.TextColor = this.digit3.TextColor = 
                   this.digit4.TextColor = this.digit5.TextColor = this.digit6.TextColor = value;
        }

        public Color PlaceholderColor
        {
            set => this.digit1.UnderlineColor = this.digit2.UnderlineColor = this.digit3.UnderlineColor =
                   this.digit4.UnderlineColor = this.digit5.UnderlineColor = this.digit6.UnderlineColor = value;
        }

        public MFAInputView()
        {
            this.InitializeComponent();
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Drops notifications that have no name or the literal name "x:true"; all others reach
            // the base class.
            if (propertyName is not null and not "x:true")
                base.OnPropertyChanged(propertyName);
        }

        private void CodeEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.SetAll6Digits();

            // Digits are redrawn first so the labels already match when the command runs; with no
            // command set, nothing is called.
            this.codeInsertedCommand?.ExecuteLogIfCan(e.NewTextValue);
        }

        private void SetAll6Digits()
        {
            SetDigit(ref this.digit1, 0);
            SetDigit(ref this.digit2, 1);
            SetDigit(ref this.digit3, 2);
            SetDigit(ref this.digit4, 3);
            SetDigit(ref this.digit5, 4);
            SetDigit(ref this.digit6, 5);
        }

        private void SetDigit(ref LabelWithUnderline label, int index)
        {
            // Null text counts as empty. For text "12", digit1 shows "1", digit2 shows "2" and
            // digits three to six are cleared, while characters past the sixth are never shown.
            string code = this.codeEntry.Text ?? string.Empty;
            label.Text = index < code.Length ? code[index].ToString() : string.Empty;
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            this.InvokeFocusOnCodeEntry();
        }

        private void InvokeFocusOnCodeEntry()
        {
            this.codeEntry.InvokeFocus();
            this.OnFocus?.Invoke(this.codeEntry, new FocusEventArgs(codeEntry, true));
        }

        public void InvokeFocus()
        {
            this.codeEntry.InvokeFocus();

            this.OnFocus?.Invoke(this.codeEntry, new FocusEventArgs(codeEntry, true));
        }

        public void InvokeUnfocus() => this.codeEntry.InvokeUnfocus();


    }
}
