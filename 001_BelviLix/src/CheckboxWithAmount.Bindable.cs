/*
 * Declares bindable properties for CheckboxWithAmount. Each change callback copies the new value
 * into the plain property of the same name on the same instance, so XAML or code bindings reach
 * the ordinary setters. A callback runs only when the value actually changes. A binding that
 * leaves a property at its default (false, null, 14 or true) never calls the matching setter.
 */
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The styling and toggle settings go to the one checkbox, as in CheckboxWithText.
    /// </summary>
    public partial class CheckboxWithAmount
    {
        /// <summary>
        /// Another name for the managerSelectExportConfirmationCheckbox field, so code can reach
        /// the same checkbox under either name.
        /// </summary>
        private TextWithCheckbox SwipeCheckbox => managerSelectExportConfirmationCheckbox;

        /// <summary>
        /// The settings as bindable properties, for views that bind them in code; each passes the value on to the
        /// property of the same name.
        /// </summary>
        public static readonly BindableProperty AmountModelProperty = BindableProperty.Create(nameof(AmountModel), typeof(ChargeAmountViewModel), typeof(CheckboxWithAmount), null,
            propertyChanged: (b, o, n) => ((CheckboxWithAmount)b).AmountModel = (ChargeAmountViewModel)n);
        /// <summary>
        /// Default false. Binding false first calls no setter; binding true and then false calls it
        /// twice.
        /// </summary>
        public static readonly BindableProperty BooleanTriggerProperty = BindableProperty.Create(nameof(BooleanTrigger), typeof(bool), typeof(CheckboxWithAmount), false,
            propertyChanged: (b, o, n) => ((CheckboxWithAmount)b).BooleanTrigger = (bool)n);
        public static readonly BindableProperty CheckboxMessageProperty = BindableProperty.Create(nameof(CheckboxMessage), typeof(string), typeof(CheckboxWithAmount), null,
            propertyChanged: (b, o, n) => ((CheckboxWithAmount)b).CheckboxMessage = (string)n);
        /// <summary>
        /// Default 14. A bound value of 14 is never passed on until the value has first differed
        /// from it.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(CheckboxWithAmount), 14d,
            propertyChanged: (b, o, n) => ((CheckboxWithAmount)b).FontSize = (double)n);
        /// <summary>
        /// IsAmountEditable and CanAmountEdit are separate properties, both defaulting to false.
        /// Each forwards only to its own setter.
        /// </summary>
        public static readonly BindableProperty IsAmountEditableProperty = BindableProperty.Create(nameof(IsAmountEditable), typeof(bool), typeof(CheckboxWithAmount), false,
            propertyChanged: (b, o, n) => ((CheckboxWithAmount)b).IsAmountEditable = (bool)n);
        /// <summary>
        /// The only flag here defaulting to true, so hiding the checkbox needs an explicit false.
        /// </summary>
        public static readonly BindableProperty IsCheckboxVisibleProperty = BindableProperty.Create(nameof(IsCheckboxVisible), typeof(bool), typeof(CheckboxWithAmount), true,
            propertyChanged: (b, o, n) => ((CheckboxWithAmount)b).IsCheckboxVisible = (bool)n);
        public static readonly BindableProperty ToggleCommandProperty = BindableProperty.Create(nameof(ToggleCommand), typeof(Command), typeof(CheckboxWithAmount), null,
            propertyChanged: (b, o, n) => ((CheckboxWithAmount)b).ToggleCommand = (Command)n);
        public static readonly BindableProperty CanAmountEditProperty = BindableProperty.Create(nameof(CanAmountEdit), typeof(bool), typeof(CheckboxWithAmount), false,
            propertyChanged: (b, o, n) => ((CheckboxWithAmount)b).CanAmountEdit = (bool)n);
        /// <summary>
        /// Default null. A value such as 50 is passed on as 50, and a later return to null passes
        /// null on too.
        /// </summary>
        public static readonly BindableProperty MaxAmountProperty = BindableProperty.Create(nameof(MaxAmount), typeof(double?), typeof(CheckboxWithAmount), null,
            propertyChanged: (b, o, n) => ((CheckboxWithAmount)b).MaxAmount = (double?)n);
    }
}
