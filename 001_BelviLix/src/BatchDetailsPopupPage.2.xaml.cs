using Xamarin.Forms.Xaml;

namespace BelviLix
{
    /// <summary>
    /// Logic comes entirely from the generic base with BatchDetailsViewModel; the attribute ties it
    /// to its XAML file.
    /// </summary>
    public partial class BatchDetailsPopupPage : BindablePopupPage<BatchDetailsViewModel>
    {
    }
}
