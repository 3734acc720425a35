/*
 * Picks ValidCornerMode for true and InvalidCornerMode for false; a non-bool value, including
 * null, gives CornerModeType.All. ConvertBack applies the same mapping in the same direction, so
 * it also expects a bool and returns a corner mode.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace BelviLix
{
	public class BooleanToCornerModeConverter : BindableObject, IValueConverter
	{
		/// <summary>
		/// Declared as bindable properties so XAML can set or bind them on the converter resource.
		/// </summary>
		public static readonly BindableProperty ValidCornerModeProperty = BindableProperty.Create("ValidCornerMode", typeof(CornerModeType), typeof(BooleanToCornerModeConverter), null, BindingMode.OneWayToSource);
		public CornerModeType ValidCornerMode
		{
			get => (CornerModeType)GetValue(ValidCornerModeProperty);
			set => SetValue(ValidCornerModeProperty, value);
		}

		public static readonly BindableProperty InvalidCornerModeProperty = BindableProperty.Create("InvalidCornerMode", typeof(CornerModeType), typeof(BooleanToCornerModeConverter), null, BindingMode.OneWayToSource);
		public CornerModeType InvalidCornerMode
		{
			get => (CornerModeType)GetValue(InvalidCornerModeProperty);
			set => SetValue(InvalidCornerModeProperty, value);
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is bool b)
			{
				if (b)
				{
					return ValidCornerMode;
				}
				else
				{
					return InvalidCornerMode;
				}
			}
			else
				return CornerModeType.All;
		}

		/// <summary>
		/// Mirrors Convert. For example, ConvertBack(true) returns ValidCornerMode, and a
		/// CornerModeType passed in is not a bool, so it yields All.
		/// </summary>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is bool b)
			{
				if (b)
				{
					return ValidCornerMode;
				}
				else
				{
					return InvalidCornerMode;
				}
			}
			else
				return CornerModeType.All;
		}
	}
}
