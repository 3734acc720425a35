/*
 * Chooses between two shared label styles for a charge amount, depending on whether a minus sign
 * is shown. Non-boolean input throws, and only one-way binding works.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace BelviLix
{
    public class ChargeAmountWithMinusConverter : IValueConverter
    {
        /// <summary>
        /// Both styles are read from the shared Styles class on each conversion rather than stored.
        /// </summary>
        private Style TrueStyle => Styles.ChargeAmountWithMinusSign;
        private Style FalseStyle => Styles.ChargeAmountWithoutMinusSign;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is bool hasMinusSign))
            {
                throw new NotSupportedException("Invalid type - boolean support only");
            }

            if (hasMinusSign)
                return TrueStyle;
            else
                return FalseStyle;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException(BindingMode.TwoWay.ToString() + " is not supported");
        }
    }
}
