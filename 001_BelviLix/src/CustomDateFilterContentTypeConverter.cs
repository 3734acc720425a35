/*
 * Turns a CustomDateFilter value into display text for a binding. A non-null converter parameter
 * replaces that text, and null or unparseable input gives null.
 */
using System.Globalization;

namespace BelviLix;

public class CustomDateFilterContentTypeConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		if (value == null)
        {
            return null;
        }

        // The value's string form is parsed, so an enum instance and its name string both work. A
        // failed parse returns null instead of throwing.
        if (!Enum.TryParse(value.ToString(), out CustomDateFilter defaultFilterType))
            {
            return null;
        }
        // The parameter overrides the built-in labels, but only after the value has parsed.
        if (parameter != null)
        {
            return parameter;
        }

        else

        switch (defaultFilterType)
        {
            case CustomDateFilter.ThisMonth:
                return "Month";
            // For example, ThisYear becomes "This Year". Names without a case here fall through to
            // their plain enum name.
            case CustomDateFilter.ThisYear:
                return "This Year";
            case CustomDateFilter.Today:
                return CustomDateFilter.Today.ToString();
            default:
                return defaultFilterType.ToString();
        }
	}

	/// <summary>
	/// Conversion is one-way, so nothing is converted back.
	/// </summary>
	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
        return null;
    }
}
