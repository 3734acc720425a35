/*
 * When its scroll area is tapped, this view requests keyboard dismissal. Both that tap and any
 * keyboard event scroll the content to vertical offset 50.
 */
using Microsoft.Maui.Controls;

namespace BelviLix;

public partial class SDKAdvancedOptionsView : BindableContentView<AdvancedOptionsViewModel>, IKeyboardHandler
{
    public SDKAdvancedOptionsView()
    {
        InitializeComponent();

        var tapGestureRecognizer = new TapGestureRecognizer();
        tapGestureRecognizer.Tapped += (s, e) =>
        {
            ((IDeviceInfo)DeviceInfo).OnDismissKeyboardRequested();
            // The scroll is not awaited, so the tap handler returns before the animation finishes.
            scroll.ScrollToAsync(0, 50, true);
        };
        scroll.GestureRecognizers.Add(tapGestureRecognizer);
    }

    public void InitViewModel(AdvancedOptionsViewModel vm)
    {
    }

    public void OnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
    {
        scroll.ScrollToAsync(0, 50, true);
    }
}
