/*
 * Manages a page with two graphical summary views and an options popup that fades in and out when
 * its view model asks. Subscribing gives the child views their view models and registers the show
 * and close methods as view-model delegates, and unsubscribing clears those delegates. A shared
 * animating flag makes either method return at once while a fade runs.
 */
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class BatchListPage : BindableNavigablePage<BatchListViewModel>
  {
    private uint animationDuration = 120;

    /// <summary>
    /// While a fade runs, a show or close request is dropped, not queued.
    /// </summary>
    private bool animating;

    public BatchListPage(BatchListViewModel vm)
      : base(vm)
    {
      InitializeComponent();

      // The popup starts hidden and fully transparent, since show and close check Opacity, not
      // IsVisible.
      this.optionsPopup.IsVisible = false;
      this.optionsPopup.Opacity = 0;
    }

    protected override void SubscribeToViewModel()
    {
      this.closedBatchGraphicalSummaryContentView.ViewModel = this.ViewModel.ClosedBatchesGraphicalSummaryViewModel;
      this.openBatchGraphicalSummaryContentView.ViewModel = this.ViewModel.OpenBatchesGraphicalSummaryViewModel;

      this.ViewModel.ShowOptionPopupDelegate = this.ViewModel_ShowOptionsPopup;
      this.ViewModel.HideOptionPopupDelegate = this.ViewModel_CloseOptionsPopup;
    }

    protected override void UnsubscribeFromViewModel()
    {
      // The view model keeps no reference to this page's methods after unsubscribing.
      this.ViewModel.ShowOptionPopupDelegate = null;
      this.ViewModel.HideOptionPopupDelegate = null;
    }

    public async Task ViewModel_CloseOptionsPopup()
    {
      // Opacity 0 means already closed, so there is nothing to fade.
      if (this.optionsPopup.Opacity == 0)
      {
        return;
      }

      if (this.animating)
      {
        return;
      }

      this.animating = true;

      this.optionsPopup.Opacity = 1;
      await this.optionsPopup.FadeTo(0, this.animationDuration);
      this.optionsPopup.IsVisible = false;

      this.animating = false;

      // The view model hears of the close only after the fade finishes and the popup is hidden.
      this.ViewModel.IsOptionsPopupOpen = false;
    }

    public async Task ViewModel_ShowOptionsPopup()
    {
      if (this.optionsPopup.Opacity == 1)
      {
        return;
      }

      if (this.animating)
      {
        return;
      }

      this.animating = true;

      // Reset to transparent before showing, so the fade starts from 0.
      this.optionsPopup.Opacity = 0;
      this.optionsPopup.IsVisible = true;
      await this.optionsPopup.FadeTo(1, this.animationDuration);

      this.animating = false;
    }
  }
}
