/*
 * Binding converter that maps null to CustomerDetailsPermissionElements.None and unboxes any other
 * value as that enum; ConvertBack returns the value unchanged.
 */
using System;
using Xamarin.Forms;

namespace BelviLix
{
	public class CustomerDetailsPermissionElementsConverter : IValueConverter
	{

		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (value == null)
			{
				return CustomerDetailsPermissionElements.None;
			}
			return (CustomerDetailsPermissionElements)value;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return value;
		}
	}
}
