/*
 * Shows advanced options: InitViewModel gives one view model to the Page's binding context and to
 * this view, and keyboard events change nothing.
 */
namespace BelviLix;

public partial class AppAdvancedOptionsView : BindableContentView<AdvancedOptionsViewModel>, IKeyboardHandler
{
    public AppAdvancedOptionsView()
    {
        InitializeComponent();

        scroll.ScrollToAsync(0, 0, false);
    }

    public void InitViewModel(AdvancedOptionsViewModel vm)
    {
        Page.BindingContext = vm;
        SetViewModelAndDataContext(vm);
    }

    public void OnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
    {
    }
}
