using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The box and the message are one TextWithCheckbox. The checked state, the toggle command and
    /// the look are bindable properties, passed on to the plain properties of the same names.
    /// </summary>
    public partial class CheckboxWithText
    {
        private TextWithCheckbox SwipeCheckbox => managerSelectExportConfirmationCheckbox;

        /// <summary>
        /// The box's state as the tip item sets it: enabled or not.
        /// </summary>
        public CheckboxWithText CheckBoxVisualState => this;

        public bool Enabled { get => IsEnabled; set => IsEnabled = value; }

        public static readonly BindableProperty BooleanTriggerProperty = BindableProperty.Create(nameof(BooleanTrigger), typeof(bool), typeof(CheckboxWithText), false,
            propertyChanged: (b, o, n) => ((CheckboxWithText)b).BooleanTrigger = (bool)n);

        public static readonly BindableProperty CheckboxMessageProperty = BindableProperty.Create(nameof(CheckboxMessage), typeof(string), typeof(CheckboxWithText), null,
            propertyChanged: (b, o, n) => ((CheckboxWithText)b).CheckboxMessage = (string)n);

        public static readonly BindableProperty ToggleCommandProperty = BindableProperty.Create(nameof(ToggleCommand), typeof(Command), typeof(CheckboxWithText), null,
            propertyChanged: (b, o, n) => ((CheckboxWithText)b).ToggleCommand = (Command)n);

        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(CheckboxWithText), Color.Default,
            propertyChanged: (b, o, n) => ((CheckboxWithText)b).TextColor = (Color)n);

        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(CheckboxWithText), 14d,
            propertyChanged: (b, o, n) => ((CheckboxWithText)b).FontSize = (double)n);

        public static readonly BindableProperty CheckboxCornerRadiusProperty = BindableProperty.Create(nameof(CheckboxCornerRadius), typeof(float), typeof(CheckboxWithText), 4f,
            propertyChanged: (b, o, n) => ((CheckboxWithText)b).CheckboxCornerRadius = (float)n);
    }
}
