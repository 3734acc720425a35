using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The tooltip's bindable properties, for XAML bindings; each passes its value on to the plain
    /// property of the same name.
    /// </summary>
    public partial class TooltipMessageFrame
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(TooltipMessageFrame), null,
            propertyChanged: (b, o, n) => ((TooltipMessageFrame)b).Text = (string)n);

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(Command), typeof(TooltipMessageFrame), null,
            propertyChanged: (b, o, n) => ((TooltipMessageFrame)b).Command = (Command)n);

        /// <summary>
        /// A tooltip with the message, placed under the field it tells of (NewCustomerContentView).
        /// </summary>
        public TooltipMessageFrame(View field, string message) : this()
        {
            Text = message;
            TranslationY = field.Y + field.Height;
        }
    }
}
