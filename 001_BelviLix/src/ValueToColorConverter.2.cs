/*
 * Part of a converter holding colors for positive, negative and zero values as plain settable
 * properties.
 */
using Xamarin.Forms;

namespace BelviLix
{
    public partial class ValueToColorConverter : BindableObject, IValueConverter
    {
        public Color PositiveColor { get; set; }
        public Color NegativeColor { get; set; }
        public Color ZeroColor { get; set; }
        
    }
}
