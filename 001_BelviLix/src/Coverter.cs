/*
 * Holds the configurable properties of several value converters used from XAML. Each converter is
 * a BindableObject implementing IValueConverter, so it can be declared as a resource with these
 * properties set as attributes. The properties are plain CLR properties rather than bindable
 * properties, so they take literal values and cannot be targets of data bindings.
 */
using BelviLix.Domain;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Platform;

namespace BelviLix
{
    public partial class AmountColorConverter : BindableObject, IValueConverter
    {
        /// <summary>
        /// XAML can set these colors from named colors or hex strings such as #FF0000.
        /// </summary>
        public Color ValidColor { get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }
        public Color InvalidColor { get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }
    }

    public partial class BooleanToCornerModeConverter : BindableObject, IValueConverter
    {
        public CornerModeType ValidCornerMode { get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }
        public CornerModeType InvalidCornerMode { get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }
    }

    public partial class BooleanToGridLength : BindableObject, IValueConverter
    {
        /// <summary>
        /// GridLengthTypeConverter lets XAML write this as a string: "Auto" becomes an auto length,
        /// "*" one star, "2*" two stars and "40" an absolute 40 units.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(GridLengthTypeConverter))]
        public GridLength ValidGridLength { get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Uses the same string conversion as ValidGridLength.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(GridLengthTypeConverter))]
        public GridLength InvalidGridLength { get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }
    }

    public partial class BooleanToStringConverter : BindableObject, IValueConverter
    {
        /// <summary>
        /// Plain strings; a value left unset stays null.
        /// </summary>
        public string ValidString { get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }
        public string InvalidString { get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }
    }

    public partial class IntToBooleanConverter : BindableObject, IValueConverter
    {
        /// <summary>
        /// Defaults to false when not set in XAML.
        /// </summary>
        public bool EqualToZeroIsTrue { get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }
    }

    public partial class StringToBooleanConverter : BindableObject, IValueConverter
    {
    }

    public partial class TextColorPickerConverter : BindableObject, IValueConverter
    {
        /// <summary>
        /// Set from color names or hex strings, like the other converters' colors.
        /// </summary>
        public Color ValidColor { get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }
        public Color InvalidColor { get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }
    }

    public partial class ValueToColorConverter : BindableObject, IValueConverter
    {
        public Color PositiveColor { get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }
        public Color NegativeColor { get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }
        public Color ZeroColor { get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }
    }
}
