using System;
using System.Globalization;
using BelviLix.Domain.Models;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Colour of a transaction's status frame and text: green when approved, red otherwise.
    /// </summary>
    public class TransactionStatusConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is TransactionHistoryStatus status && status == TransactionHistoryStatus.Approved ? Colors.DefaultGreen : Colors.DefaultRed;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
