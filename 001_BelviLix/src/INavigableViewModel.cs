using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// What the navigation bar shows for a screen (INavigable), with the indicator of the second right icon
    /// and the colour behind the bar.
    /// </summary>
    public interface INavigableViewModel : INavigable
    {
        IOneDigitIndicator RightIcon2Indicator => null;
        Color OuterNavigationBarBackgroundColor => Color.Default;
    }
}
