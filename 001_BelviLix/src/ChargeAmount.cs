/*
 * Shows a minus sign, a currency label and a numeric entry side by side, and keeps the entry in
 * step with a ChargeAmountViewModel in both directions. Typing flows from the entry through
 * TrySetAmount into AmountNumeric, and a change of AmountNumeric or CurrencySymbol raised by the
 * model flows back through ViewModel_PropertyChanged into the labels and entry. Setting ViewModel
 * moves the PropertyChanged subscription from the old model to the new one and copies the new
 * model's symbol and amount once; setting it to null only detaches. Each style property writes
 * straight through to one child view when its value changes.
 */
using System.Globalization;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The amount control of the new-transaction screens: the currency symbol and an entry for the
    /// amount, kept in step with its ChargeAmountViewModel both ways.
    /// </summary>
    public class ChargeAmount : ContentView, IFocusableTarget
    {
        /// <summary>
        /// The callback gets the old and new models, so OnViewModelChanged can detach from the
        /// first before attaching to the second.
        /// </summary>
        public static readonly BindableProperty ViewModelProperty = BindableProperty.Create(nameof(ViewModel), typeof(ChargeAmountViewModel), typeof(ChargeAmount), propertyChanged: (b, o, n) => ((ChargeAmount)b).OnViewModelChanged((ChargeAmountViewModel)o, (ChargeAmountViewModel)n));
        /// <summary>
        /// The default true matches a fresh Entry, which is not read-only; the callback runs only
        /// when the value changes.
        /// </summary>
        public static readonly BindableProperty IsEditProperty = BindableProperty.Create(nameof(IsEdit), typeof(bool), typeof(ChargeAmount), true, propertyChanged: (b, o, n) => ((ChargeAmount)b).input.IsReadOnly = !(bool)n);
        public static readonly BindableProperty AmountFontSizeProperty = BindableProperty.Create(nameof(AmountFontSize), typeof(double), typeof(ChargeAmount), 40d, propertyChanged: (b, o, n) => ((ChargeAmount)b).input.FontSize = (double)n);
        public static readonly BindableProperty CurrencyFontSizeProperty = BindableProperty.Create(nameof(CurrencyFontSize), typeof(double), typeof(ChargeAmount), 22d, propertyChanged: (b, o, n) => ((ChargeAmount)b).currency.FontSize = (double)n);
        public static readonly BindableProperty AmountTextColorProperty = BindableProperty.Create(nameof(AmountTextColor), typeof(Color), typeof(ChargeAmount), Color.Black, propertyChanged: (b, o, n) => ((ChargeAmount)b).input.TextColor = (Color)n);
        public static readonly BindableProperty CurrencyTextColorProperty = BindableProperty.Create(nameof(CurrencyTextColor), typeof(Color), typeof(ChargeAmount), Color.Black, propertyChanged: (b, o, n) => ((ChargeAmount)b).currency.TextColor = (Color)n);
        public static readonly BindableProperty ShowMinusSignVisibleProperty = BindableProperty.Create(nameof(ShowMinusSignVisible), typeof(bool), typeof(ChargeAmount), false, propertyChanged: (b, o, n) => ((ChargeAmount)b).minus.IsVisible = (bool)n);

        public ChargeAmountViewModel ViewModel { get => (ChargeAmountViewModel)GetValue(ViewModelProperty); set => SetValue(ViewModelProperty, value); }
        public bool IsEdit { get => (bool)GetValue(IsEditProperty); set => SetValue(IsEditProperty, value); }
        public double AmountFontSize { get => (double)GetValue(AmountFontSizeProperty); set => SetValue(AmountFontSizeProperty, value); }
        public double CurrencyFontSize { get => (double)GetValue(CurrencyFontSizeProperty); set => SetValue(CurrencyFontSizeProperty, value); }
        public Color AmountTextColor { get => (Color)GetValue(AmountTextColorProperty); set => SetValue(AmountTextColorProperty, value); }
        public Color CurrencyTextColor { get => (Color)GetValue(CurrencyTextColorProperty); set => SetValue(CurrencyTextColorProperty, value); }
        public bool ShowMinusSignVisible { get => (bool)GetValue(ShowMinusSignVisibleProperty); set => SetValue(ShowMinusSignVisibleProperty, value); }

        /// <summary>
        /// Starts hidden to agree with ShowMinusSignVisible's default of false, since a bindable
        /// property's callback does not run for its default.
        /// </summary>
        readonly Label minus = new Label { Text = "-", IsVisible = false, VerticalTextAlignment = TextAlignment.Center };
        /// <summary>
        /// "$" stays shown until a model supplies its own symbol.
        /// </summary>
        readonly Label currency = new Label { Text = "$", VerticalTextAlignment = TextAlignment.Center };
        readonly Entry input = new Entry { Keyboard = Keyboard.Numeric, Placeholder = "0.00" };

        public ChargeAmount()
        {
            // With no model, typing changes only the entry text. Text that does not parse, or
            // parses below zero, leaves AmountNumeric as it was while the entry keeps what was
            // typed.
            input.TextChanged += (s, e) => ViewModel?.TrySetAmount(e.NewTextValue);
            // Mirrors focus into the model's Focused, so code reacting to amount changes can tell
            // typing apart from amounts set in code.
            input.Focused += (s, e) => { if (ViewModel != null) ViewModel.Focused = true; };
            input.Unfocused += (s, e) => { if (ViewModel != null) ViewModel.Focused = false; };
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 2, Children = { minus, currency, input } };
        }

        /// <summary>
        /// The entry the keyboard types into.
        /// </summary>
        public Entry GetInput() => input;

        /// <summary>
        /// Focusing the amount focuses its entry; the keyed views step through it with Previous and Next.
        /// </summary>
        public void InvokeFocus() => input.Focus();

        /// <summary>
        /// Subscriptions are forwarded to the entry's own Focused event, so handlers receive the
        /// entry, not this view, as the sender.
        /// </summary>
        public event EventHandler<FocusEventArgs> OnFocus
        {
            add => input.Focused += value;
            remove => input.Focused -= value;
        }

        /// <summary>
        /// Lets go of the amount it shows.
        /// </summary>
        public void UnsubscribeFromViewModel() => ViewModel = null;

        /// <summary>
        /// Re-reads the symbol from the model; with no model, the label keeps whatever it last
        /// showed.
        /// </summary>
        public void SetCurrencySymbol()
        {
            if (ViewModel != null) currency.Text = ViewModel.CurrencySymbol;
        }

        /// <summary>
        /// "0.00" when there is no model.
        /// </summary>
        public string FormattedAmount => ViewModel?.FormattedAmount ?? "0.00";

        /// <summary>
        /// Reads and writes the raw entry text; setting it raises TextChanged, which parses it into
        /// the model just as typing does.
        /// </summary>
        public string Amount
        {
            get => input.Text;
            set => input.Text = value;
        }

        /// <summary>
        /// Zero is shown as empty text so the placeholder appears; 12.5 shows as "12.50". Writing
        /// input.Text here raises TextChanged, which parses the same value back into the new model,
        /// so nothing changes and no event is raised.
        /// </summary>
        private void OnViewModelChanged(ChargeAmountViewModel oldValue, ChargeAmountViewModel newValue)
        {
            if (oldValue != null) oldValue.PropertyChanged -= ViewModel_PropertyChanged;
            if (newValue == null) return;
            newValue.PropertyChanged += ViewModel_PropertyChanged;
            currency.Text = newValue.CurrencySymbol;
            input.Text = newValue.AmountNumeric == 0 ? null : newValue.FormattedAmount;
        }

        /// <summary>
        /// Example with a maximum of 100: typing "150" caps AmountNumeric at 100. "150" parses to
        /// 150, not 100, so the text is replaced with "100.00". Parsing that back gives 100 again,
        /// so the loop stops.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var vm = ViewModel;
            if (e.PropertyName == nameof(ChargeAmountViewModel.CurrencySymbol)) currency.Text = vm.CurrencySymbol;
            // The text is replaced only when it reads as another number, so typing "12." is kept.
            if (e.PropertyName == nameof(ChargeAmountViewModel.AmountNumeric)
                && !(double.TryParse(input.Text, NumberStyles.Number, CultureInfo.InvariantCulture, out var typed) && typed == vm.AmountNumeric)
                && !(string.IsNullOrEmpty(input.Text) && vm.AmountNumeric == 0))
                input.Text = vm.FormattedAmount;
        }
    }
}
