namespace BelviLix
{
    /// <summary>
    /// What the section views (the new customer's payment method and schedule) call as they take
    /// their view model: its bindings laid onto the view, and the binding-context change made known.
    /// </summary>
    public partial class BindableContentView<TViewModel>
    {
        protected void SetLayout(TViewModel viewModel) => BindingContext = viewModel;

        protected void CallOnBindingContextChanged() => OnBindingContextChanged();
    }
}
