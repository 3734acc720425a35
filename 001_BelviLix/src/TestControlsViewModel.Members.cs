namespace BelviLix;

/// <summary>
/// The flag the controls test page's clickable label clears (its data checker's showing state).
/// </summary>
public partial class TestControlsViewModel
{
    public bool DataCheckerIsShowing { get; set; }
}
