/*
 * Holds a pair of styles for a boolean value converter, one for a true input and one for false,
 * assigned through write-only properties.
 */
using Microsoft.Maui.Controls;

namespace BelviLix
{
    public partial class BooleanToStylesConverter : IValueConverter
    {
        private Style _trueStyle;
        private Style _falseStyle;

        public Style TrueStyle
        {
            set
            {
                _trueStyle = value;
            }
        }

        public Style FalseStyle
        {
            set
            {
                _falseStyle = value;
            }
        } 
    }
}
