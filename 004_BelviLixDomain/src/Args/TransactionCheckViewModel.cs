/*
 * Keeps a check's amount with change notifications, so a bound form updates both its numeric and
 * text forms, and holds the routing and account numbers.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace BelviLix.Domain.Args
{
    /// <summary>
    /// A check's amount and bank account as the check form and the check transaction hold them.
    /// </summary>
    public class TransactionCheckViewModel : INotifyPropertyChanged
    {
        private decimal _checkAmountValue;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Read-only from outside; set it through SetCheckAmountValue so both bound properties are
        /// notified.
        /// </summary>
        public decimal CheckAmountValue => _checkAmountValue;

        /// <summary>
        /// Always two decimals with a dot, whatever the device culture: 12.5 gives "12.50".
        /// </summary>
        public string CheckAmount => _checkAmountValue.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);

        public string RoutingNumberValue { get; set; }

        public string AccountNumberValue { get; set; }

        /// <summary>
        /// Both names are raised because CheckAmount is derived from the same field.
        /// </summary>
        public void SetCheckAmountValue(decimal value)
        {
            _checkAmountValue = value;
            OnPropertyChanged(nameof(CheckAmountValue));
            OnPropertyChanged(nameof(CheckAmount));
        }

        /// <summary>
        /// Resets the amount to 0 with notifications; the two numbers are cleared silently, since
        /// their setters raise nothing.
        /// </summary>
        public void Clean()
        {
            SetCheckAmountValue(0);
            RoutingNumberValue = null;
            AccountNumberValue = null;
        }

        private void OnPropertyChanged([CallerMemberName] string name = "") => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
