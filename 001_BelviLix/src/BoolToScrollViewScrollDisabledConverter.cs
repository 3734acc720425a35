/*
 * Maps a boolean binding value to a ScrollView orientation: true gives the settable
 * EnabledOrientation, false gives Neither, which stops scrolling, and any non-boolean value,
 * including null, throws.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace BelviLix
{
    public class BoolToScrollViewScrollDisabledConverter : BaseConverter
    {
        public BoolToScrollViewScrollDisabledConverter()
        {
            // Vertical is the default, so a plain true restores normal vertical scrolling.
            this.EnabledOrientation = ScrollOrientation.Vertical;
        }
        public ScrollOrientation EnabledOrientation { get; set; }

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is bool flag))
            {
                throw new ArgumentException("value should be a boolean");
            }
            return flag ? EnabledOrientation :  ScrollOrientation.Neither;
        }
    }
}
