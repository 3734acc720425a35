/*
 * Picks ValidImageName for true and InvalidImageName for false, null or any non-boolean, then
 * loads that file as the image. Converting back throws.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace BelviLix
{
	public class BooleanToImageSourceConverter : IValueConverter
	{
		public string ValidImageName { get; set; }
		public string InvalidImageName { get; set; }

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
			=> ImageSource.FromFile(value is bool valid && valid ? ValidImageName : InvalidImageName);

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException($"{BindingMode.TwoWay.ToString()} is not supported");
		}
	}
}
