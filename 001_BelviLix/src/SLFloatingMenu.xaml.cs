/*
 * Content view whose write-only ItemSource setter stores the floating menu items as its binding
 * context.
 */
using System.Runtime.CompilerServices;

namespace BelviLix;

public partial class SLFloatingMenu : ContentView
{
    public IEnumerable<SLFloatingMenuBindableItem> ItemSource { set => BindingContext = value; }

    public SLFloatingMenu()
    {
        InitializeComponent();
    }

    protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        base.OnPropertyChanged(propertyName);
    }
}
