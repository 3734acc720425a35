/*
 * Maps true to TrueNumber and false, null or any non-boolean to FalseNumber. Both are 0 until set,
 * and converting back throws.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace BelviLix
{
	public class BooleanToTwoDoubleConverter : IValueConverter
	{
		public double TrueNumber { get; set; }
		public double FalseNumber { get; set; }

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
			=> value is bool b && b ? TrueNumber : FalseNumber;

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException($"{BindingMode.TwoWay.ToString()} is not supported");
		}
	}
}
