/*
 * Holds two control templates for a boolean value converter, one for a true input and one for a
 * false input, each set through a write-only property.
 */
using Microsoft.Maui.Controls;

namespace BelviLix
{
    public partial class BooleanToControlTemplatesConverter : IValueConverter
    {
        private ControlTemplate _trueControlTemplate;
        private ControlTemplate _falseControlTemplate;

        public ControlTemplate TrueControlTemplate
        {
            set
            {
                _trueControlTemplate = value;
            }
        }

        public ControlTemplate FalseControlTemplate
        {
            set
            {
                _falseControlTemplate = value;
            }
        }
    }
}
