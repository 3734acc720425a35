using System;
using System.Globalization;
using System.Threading.Tasks;
using BelviLix.Domain.Args;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The amount of a transaction as the amount controls show and edit it: a number, its text
    /// with two decimals, the currency symbol and whether it may be edited. Each change of the
    /// number is raised both as a property change and through AmountNumericChanged.
    /// </summary>
    public partial class ChargeAmountViewModel : BaseViewModel, IChargeAmountViewModel
    {
        public ChargeAmountViewModel() : this(0)
        {
        }

        public ChargeAmountViewModel(double amount) : this(null, true, amount, null)
        {
        }

        public ChargeAmountViewModel(string currencySymbol, bool isEdit, double amount, double? maxAmount)
        {
            _currencySymbol = currencySymbol ?? "$";
            _isEdit = isEdit;
            _maxAmount = maxAmount;
            _amountNumeric = amount;
        }

        public Action<object, double> AmountNumericChanged { get; set; }

        private double _amountNumeric;
        public double AmountNumeric
        {
            get => _amountNumeric;
            set
            {
                // A maximum, where one is given, caps what can be typed.
                var capped = _maxAmount.HasValue ? Math.Min(value, _maxAmount.Value) : value;
                if (SetProperty(ref _amountNumeric, Math.Round(capped, 2)))
                {
                    RaisePropertyChanged(nameof(FormattedAmount));
                    RaisePropertyChanged(nameof(ChargeAmountValue));
                    AmountNumericChanged?.Invoke(this, _amountNumeric);
                }
            }
        }

        /// <summary>
        /// Set by code that computes the amount (fees, tax); it changes the number without the
        /// editor having focus, so AmountNumericChanged handlers that act on focus ignore it.
        /// </summary>
        public double DisplayedAmount
        {
            get => AmountNumeric;
            set => AmountNumeric = value;
        }

        public double ChargeAmount => AmountNumeric;

        public string ChargeAmountValue => FormattedAmount;

        public string FormattedAmount => AmountNumeric.ToString("0.00", CultureInfo.InvariantCulture);

        private string _currencySymbol;
        public string CurrencySymbol
        {
            get => _currencySymbol;
            set => SetProperty(ref _currencySymbol, value);
        }

        private bool _isEdit;
        public bool IsEdit
        {
            get => _isEdit;
            set => SetProperty(ref _isEdit, value);
        }

        private readonly double? _maxAmount;

        private bool _focused;
        public bool Focused
        {
            get => _focused;
            set => SetProperty(ref _focused, value);
        }

        private string _infoMessageKey;
        public string InfoMessageKey
        {
            get => _infoMessageKey;
            set => SetProperty(ref _infoMessageKey, value);
        }

        private ChargeAmount _swipeAmount;
        /// <summary>
        /// The amount control that the swipe keyboard types into (CheckboxWithAmount).
        /// </summary>
        public ChargeAmount SwipeAmount => _swipeAmount ?? (_swipeAmount = new ChargeAmount { ViewModel = this });

        private bool _showTotal;
        public bool ShowTotal
        {
            get => _showTotal;
            set => SetProperty(ref _showTotal, value);
        }

        public void ShowTotalCheck() => ShowTotal = true;

        public void ShowTotalCreditCard() => ShowTotal = true;

        /// <summary>
        /// Parses typed text; text that is no number leaves the amount as it was.
        /// </summary>
        public bool TrySetAmount(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                AmountNumeric = 0;
                return true;
            }
            if (double.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out var value) && value >= 0)
            {
                AmountNumeric = value;
                return true;
            }
            return false;
        }

        public Task Provide(IBaseTransactionArgs args)
        {
            args.ChargeAmount = AmountNumeric;
            return Task.CompletedTask;
        }

        public void Clean() => CleanForm();

        public void CleanForm()
        {
            AmountNumeric = 0;
            ShowTotal = false;
        }
    }
}
