/*
 * Wraps a SwipeCheckbox in a StackLayout and forwards each styling, text and command setter to the
 * inner controls. Where getters exist, they read this layout's own bindable properties through
 * GetValue, while the setters write to the inner controls. A getter therefore returns the value
 * stored on this layout, not the value the setter just passed on.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckboxWithText : StackLayout
    {
        public bool BooleanTrigger
        {
            get => (bool)GetValue(BooleanTriggerProperty);
            set { SwipeCheckbox.BooleanTrigger = value; }
        }

        public string CheckboxMessage
        {
            get => (string)GetValue(CheckboxMessageProperty);
            // The message goes to managerSelectExportConfirmationCheckbox, unlike the other
            // setters, which target SwipeCheckbox.
            set { managerSelectExportConfirmationCheckbox.CheckboxMessage = value; }
        }

        public Color CheckedBackgroundColor
        {
            set { SwipeCheckbox.CheckedBackgroundColor = value; }
        }

        public Color UncheckedBackgroundColor
        {
            set { SwipeCheckbox.UncheckedBackgroundColor = value; }
        }

        public Color CheckedBorderColor
        {
            set { SwipeCheckbox.CheckedBorderColor = value; }
        }

        public Color UncheckedBorderColor
        {
            set { SwipeCheckbox.UncheckedBorderColor = value; }
        }

        public Command ToggleCommand
        {
            get => (Command)GetValue(ToggleCommandProperty);
            set { SwipeCheckbox.ToggleCommand = value; }
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set { SwipeCheckbox.TextColor = value; }
        }

        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set { SwipeCheckbox.FontSize = value; }
        }

        /// <summary>
        /// FontFamily and the four colour properties are write-only and have no getter.
        /// </summary>
        public string FontFamily
        {
            set { SwipeCheckbox.FontFamily = value; }
        }

        public float CheckboxCornerRadius
        {
            get => (float)GetValue(CheckboxCornerRadiusProperty);
            set { SwipeCheckbox.CheckboxCornerRadius = value; }
        }

        public CheckboxWithText()
        {
            InitializeComponent();
        }
    }
}
