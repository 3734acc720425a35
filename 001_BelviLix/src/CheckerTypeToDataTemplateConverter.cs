using System.Diagnostics;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Controls.Shapes;
using System.Runtime.CompilerServices;

namespace BelviLix
{
    public partial class CheckerTypeToDataTemplateConverter : IValueConverter
    {
        /// <summary>
        /// The templates are write-only through CheckerTypeToDataTemplateConverter's setters, so
        /// XAML can assign them but outside code cannot read them back.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ControlTemplate checkboxTemplate;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ControlTemplate radioTemplate;

        /// <summary>
        /// Sets the control template for checkboxes.
        /// </summary>
        public ControlTemplate CheckboxTemplate { set { checkboxTemplate = value; } }

        /// <summary>
        /// Sets the control template for radio buttons.
        /// </summary>
        public ControlTemplate RadioTemplate { set { radioTemplate = value; } }
    }
}
