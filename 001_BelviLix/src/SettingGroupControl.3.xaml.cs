/*
 * A collapsible settings section whose write-only properties push values straight into named
 * controls; tapping the header flips whether the body is visible.
 */
namespace BelviLix;

public partial class SettingGroupControl : ContentView
{
    public string Title
    {
        set => LblTitle.Text = value;
    }
    
    public bool IsExpanded
    {
        set => CollapsedContent.IsVisible = value;
    }

    public Command OnExpandChangedCommand { set => _onExpandChangedCommand = value; }

    public SettingGroupControl()
    {
        InitializeComponent();
    }

    private void HeaderContent_OnTapped(object sender, EventArgs e)
    {
        CollapsedContent.IsVisible = !CollapsedContent.IsVisible;
        // Runs after the flip, so the command receives the new state: true once the section is
        // expanded.
        _onExpandChangedCommand?.Execute(CollapsedContent.IsVisible);
    }
}
