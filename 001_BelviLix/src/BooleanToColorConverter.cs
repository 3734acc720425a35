/*
 * Converts a bool to TrueColor or FalseColor. Any other value type, including null, throws
 * NotSupportedException, and converting back always throws.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace BelviLix
{
	public class BooleanToColorConverter : IValueConverter
	{
		/// <summary>
		/// Settable from XAML but readable only by Convert.
		/// </summary>
		public Color TrueColor { private get; set; }
		public Color FalseColor { private get; set; }

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (!(value is bool))
			{
				throw new NotSupportedException("Invalid type - boolean support only");
			}

			var val = (bool)value;

			if (val == true)
				return TrueColor;
			else
				return FalseColor;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException($"{BindingMode.TwoWay.ToString()} is not supported");
		}
	}
}
