using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Whether the user has changed a form field yet.
    /// </summary>
    public enum FormFieldState
    {
        Default,
        Edited
    }

    /// <summary>
    /// The field's form state, bindable; a change of the picked date marks the field edited.
    /// </summary>
    public partial class CKFloatingExpDate
    {
        public static readonly BindableProperty FormStateProperty = BindableProperty.Create(nameof(FormState), typeof(FormFieldState), typeof(CKFloatingExpDate), FormFieldState.Default, BindingMode.TwoWay);

        public FormFieldState FormState
        {
            get => (FormFieldState)GetValue(FormStateProperty);
            set => SetValue(FormStateProperty, value);
        }
    }
}
