using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The command as a bindable property, for XAML bindings; it passes the value on to Command.
    /// </summary>
    public partial class CKFrame
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(Command), typeof(CKFrame), null,
            propertyChanged: (b, o, n) => ((CKFrame)b).Command = (Command)n);

        /// <summary>
        /// The rounded corners, for views that bind them in code; the value goes to CornerMode.
        /// </summary>
        public static readonly BindableProperty CornerModeProperty = BindableProperty.Create(nameof(CornerMode), typeof(CornerModeType), typeof(CKFrame), default(CornerModeType),
            propertyChanged: (b, o, n) => ((CKFrame)b).CornerMode = (CornerModeType)n);
    }
}
