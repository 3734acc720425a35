/*
 * Maps a value to a color by its numeric sign. The value's text is parsed as a double: zero and
 * above give ValidColor, negatives give InvalidColor, and text that does not parse gives
 * Color.Default.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace BelviLix
{
	public class AmountColorConverter : BindableObject, IValueConverter
	{
		public static readonly BindableProperty ValidColorProperty = BindableProperty.Create("ValidColor", typeof(Color), typeof(AmountColorConverter), null, BindingMode.OneWayToSource);
		public Color ValidColor
		{
			get => (Color)GetValue(ValidColorProperty);
			set => SetValue(ValidColorProperty, value);
		}

		public static readonly BindableProperty InvalidColorProperty = BindableProperty.Create("InvalidColor", typeof(Color), typeof(AmountColorConverter), null, BindingMode.OneWayToSource);
		public Color InvalidColor
		{
			get => (Color)GetValue(InvalidColorProperty);
			set => SetValue(InvalidColorProperty, value);
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// This overload parses with the current thread culture, not the culture argument. For
			// example, "-3.5" gives InvalidColor, "0" gives ValidColor and "abc" falls through to
			// Color.Default.
			if (Double.TryParse(value.ToString(), out double res))
			{
				if(res >= 0)
				{
					return ValidColor;
				}
				else
				{
					return InvalidColor;
				}
			}
			else
				return Color.Default;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
