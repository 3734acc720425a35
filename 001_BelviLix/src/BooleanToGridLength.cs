/*
 * Chooses a grid row or column size from a bool. True gives ValidGridLenght, false gives
 * InvalidGridLenght, and anything else, including null, gives GridLength.Auto.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace BelviLix
{
	public class BooleanToGridLength : BindableObject, IValueConverter
	{
		public static readonly BindableProperty ValidGridLenghtProperty = BindableProperty.Create("ValidGridLenght", typeof(GridLength), typeof(BooleanToGridLength), null, BindingMode.OneWay);
		public GridLength ValidGridLenght
		{
			get => (GridLength)GetValue(ValidGridLenghtProperty);
			set => SetValue(ValidGridLenghtProperty, value);
		}

		public static readonly BindableProperty InvalidGridLenghtProperty = BindableProperty.Create("InvalidGridLenght", typeof(GridLength), typeof(BooleanToGridLength), null, BindingMode.OneWay);
		public GridLength InvalidGridLenght
		{
			get => (GridLength)GetValue(InvalidGridLenghtProperty);
			set => SetValue(InvalidGridLenghtProperty, value);
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is bool b)
			{
				if (b)
				{
					return ValidGridLenght;
				}
				else
				{
					return InvalidGridLenght;
				}
			}
			else
				return GridLength.Auto;
		}

		/// <summary>
		/// Same mapping as Convert: bool in, GridLength out. For example, ConvertBack(false)
		/// returns InvalidGridLenght, while a GridLength passed in is not a bool and yields
		/// GridLength.Auto.
		/// </summary>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is bool b)
			{
				if (b)
				{
					return ValidGridLenght;
				}
				else
				{
					return InvalidGridLenght;
				}
			}
			else
				return GridLength.Auto;
		}
	}
}
