/*
 * Supplies an on-screen keypad for typing a charge amount by editing the Text of the input that an
 * attached ChargeAmount returns from GetInput. Twelve command properties cover the digits 1 to 9
 * and 0, dot and delete, and the constructor creates each of them once. A caller must attach the
 * ChargeAmount through SetBindableChargeAmount before any key runs. Digit and dot keys append one
 * character, and delete removes the last one. The keyboard stores no text of its own, so the
 * input's Text is the only state the keys share.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class ChargeAmountKeyboard : CKGrid
    {

        #region Bindable Fields

        /// <summary>
        /// Each key command is a bindable property with a null default and OneWay mode, so it can
        /// serve as a binding source; the constructor fills in the real Command.
        /// </summary>
        public static readonly BindableProperty Key_1_ClickCommandProperty = BindableProperty.Create(nameof(Key_1_ClickCommand), typeof(Command), typeof(ChargeAmount), default(Command), BindingMode.OneWay);

        public static readonly BindableProperty Key_2_ClickCommandProperty = BindableProperty.Create(nameof(Key_2_ClickCommand), typeof(Command), typeof(ChargeAmount), default(Command), BindingMode.OneWay);

        public static readonly BindableProperty Key_3_ClickCommandProperty = BindableProperty.Create(nameof(Key_3_ClickCommand), typeof(Command), typeof(ChargeAmount), default(Command), BindingMode.OneWay);

        public static readonly BindableProperty Key_4_ClickCommandProperty = BindableProperty.Create(nameof(Key_4_ClickCommand), typeof(Command), typeof(ChargeAmount), default(Command), BindingMode.OneWay);

        public static readonly BindableProperty Key_5_ClickCommandProperty = BindableProperty.Create(nameof(Key_5_ClickCommand), typeof(Command), typeof(ChargeAmount), default(Command), BindingMode.OneWay);

        public static readonly BindableProperty Key_6_ClickCommandProperty = BindableProperty.Create(nameof(Key_6_ClickCommand), typeof(Command), typeof(ChargeAmount), default(Command), BindingMode.OneWay);

        public static readonly BindableProperty Key_7_ClickCommandProperty = BindableProperty.Create(nameof(Key_7_ClickCommand), typeof(Command), typeof(ChargeAmount), default(Command), BindingMode.OneWay);

        public static readonly BindableProperty Key_8_ClickCommandProperty = BindableProperty.Create(nameof(Key_8_ClickCommand), typeof(Command), typeof(ChargeAmount), default(Command), BindingMode.OneWay);

        public static readonly BindableProperty Key_9_ClickCommandProperty = BindableProperty.Create(nameof(Key_9_ClickCommand), typeof(Command), typeof(ChargeAmount), default(Command), BindingMode.OneWay);

        public static readonly BindableProperty Key_0_ClickCommandProperty = BindableProperty.Create(nameof(Key_0_ClickCommand), typeof(Command), typeof(ChargeAmount), default(Command), BindingMode.OneWay);

        public static readonly BindableProperty Key_Dot_ClickCommandProperty = BindableProperty.Create(nameof(Key_Dot_ClickCommand), typeof(Command), typeof(ChargeAmount), default(Command), BindingMode.OneWay);

        public static readonly BindableProperty Key_Del_ClickCommandProperty = BindableProperty.Create(nameof(Key_Del_ClickCommand), typeof(Command), typeof(ChargeAmount), default(Command), BindingMode.OneWay);

        /// <summary>
        /// The default Thickness(0, 10, 0, 10) gives left 0, top 10, right 0 and bottom 10.
        /// </summary>
        public static readonly BindableProperty KeyNumberMarginProperty = BindableProperty.Create(nameof(KeyNumberMargin), typeof(Thickness), typeof(ChargeAmount), new Thickness(0, 10, 0, 10), BindingMode.OneWay);

        #endregion

        #region Properties
        public Command Key_1_ClickCommand
        {
            get => (Command)GetValue(Key_1_ClickCommandProperty);
            // The setter is private, so only this class assigns the command, which happens once in
            // the constructor.
            private set => SetValue(Key_1_ClickCommandProperty, value);
        }

        public Command Key_2_ClickCommand
        {
            get => (Command)GetValue(Key_2_ClickCommandProperty);
            private set => SetValue(Key_2_ClickCommandProperty, value);
        }

        public Command Key_3_ClickCommand
        {
            get => (Command)GetValue(Key_3_ClickCommandProperty);
            private set => SetValue(Key_3_ClickCommandProperty, value);
        }

        public Command Key_4_ClickCommand
        {
            get => (Command)GetValue(Key_4_ClickCommandProperty);
            private set => SetValue(Key_4_ClickCommandProperty, value);
        }

        public Command Key_5_ClickCommand
        {
            get => (Command)GetValue(Key_5_ClickCommandProperty);
            private set => SetValue(Key_5_ClickCommandProperty, value);
        }

        public Command Key_6_ClickCommand
        {
            get => (Command)GetValue(Key_6_ClickCommandProperty);
            private set => SetValue(Key_6_ClickCommandProperty, value);
        }

        public Command Key_7_ClickCommand
        {
            get => (Command)GetValue(Key_7_ClickCommandProperty);
            private set => SetValue(Key_7_ClickCommandProperty, value);
        }

        public Command Key_8_ClickCommand
        {
            get => (Command)GetValue(Key_8_ClickCommandProperty);
            private set => SetValue(Key_8_ClickCommandProperty, value);
        }

        public Command Key_9_ClickCommand
        {
            get => (Command)GetValue(Key_9_ClickCommandProperty);
            private set => SetValue(Key_9_ClickCommandProperty, value);
        }

        public Command Key_0_ClickCommand
        {
            get => (Command)GetValue(Key_0_ClickCommandProperty);
            private set => SetValue(Key_0_ClickCommandProperty, value);
        }

        public Command Key_Dot_ClickCommand
        {
            get => (Command)GetValue(Key_Dot_ClickCommandProperty);
            private set => SetValue(Key_Dot_ClickCommandProperty, value);
        }

        public Command Key_Del_ClickCommand
        {
            get => (Command)GetValue(Key_Del_ClickCommandProperty);
            private set => SetValue(Key_Del_ClickCommandProperty, value);
        }

        /// <summary>
        /// Unlike the key commands, this setter is public, so a page can replace the default
        /// margin.
        /// </summary>
        public Thickness KeyNumberMargin
        {
            get => (Thickness)GetValue(KeyNumberMarginProperty);
            set => SetValue(KeyNumberMarginProperty, value);
        }

        /// <summary>
        /// Stays null until SetBindableChargeAmount is called, and every key command dereferences
        /// it.
        /// </summary>
        private ChargeAmount BindableChargeAmount { get; set; }

        /// <summary>
        /// Call this before any key is pressed, or the key handlers call GetInput on a null
        /// reference. Calling it again sends later key presses to the new ChargeAmount's input.
        /// </summary>
        public void SetBindableChargeAmount(ChargeAmount chargeAmount)
        {
            BindableChargeAmount = chargeAmount;
        }

        #endregion

        #region Public Method

        public ChargeAmountKeyboard()
        {
            InitializeComponent();
            // Each lambda passes a constant string, so a key always appends exactly the character
            // shown in its name.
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
            // Dot goes through the same append path as the digits, so text "12" becomes "12.".
            Key_Dot_ClickCommand = new Command(() => AddCharToBindalbeText("."));
            // Delete takes no argument because it always removes exactly one trailing character.
            Key_Del_ClickCommand = new Command(() => DeleteCharFromBindableText());
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fetches the current input from the attached ChargeAmount on each press instead of
        /// caching it, so the key follows whatever input GetInput returns at that moment.
        /// </summary>
        private void AddCharToBindalbeText(string value)
        {
            var input = BindableChargeAmount.GetInput();

            // When GetInput returns null, the key press is silently ignored.
            if (input != null)
            {
                // If Text is null, C# string concatenation treats it as empty, so pressing 7 gives
                // "7".
                input.Text += value;
            }
        }

        private void DeleteCharFromBindableText()
        {
            var input = BindableChargeAmount.GetInput();

            // Null, empty and whitespace-only text are all skipped, so text such as "  " is left
            // unchanged by this key.
            if (input != null && !string.IsNullOrWhiteSpace(input.Text))
            {
                // Remove with index Length - 1 drops only the final character: "12.5" has length
                // 4, and Remove(3) leaves "12.".
                input.Text = input.Text.Remove(input.Text.Length - 1);
            }
        }

        #endregion

    }
}
