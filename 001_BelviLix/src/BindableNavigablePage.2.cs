using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Just like INavigableViewModelPage and BindablePage, the main purpose of this class is for iOS pages to be able
    /// to correctly navigate back to Previous Pages, instead of popping all the way back to the root.
    /// 
    /// It is tightly coupled with the iOS CustomNavigationRenderer, which ensures that:
    /// 
    /// - When the CK_Back button is tapped, it correctly finds the previous page from the PagesList
    /// 
    /// - Stores the pages being pushed in the PagesList
    /// </summary>
    /* Page X ---pushes---> Tab 1, Page 2 ------pushes------> Tab 2, Page 3 (this screen)
     * Page X
     * Tab 1, Page 2
     * Tab 2, Page 3
     * 
     * When popping back, CustomNavigationRenderer uses the PagesStack list to find the pausing page to navigate to.
     */
    public class BindableNavigablePage<TViewModel> : BindablePage, INavigableViewModelPage where TViewModel : BaseViewModel
    {
        public override void PagedRemoved()
        {
            LogType.Total_Debug_Log($"In {GetType().Name} - PagedRemoved!");

            base.PagedRemoved();
        }

        public TViewModel ViewModel
        {
            get; protected set;
        }

        public BindableNavigablePage(TViewModel viewModel)
        {
            // The platform back button is hidden; going back is left to the custom navigation the
            // summary describes.
            NavigationPage.SetHasBackButton(this, false);

            ViewModel = viewModel;
        }

        /// <summary>
        /// Subscribe, then the base, then the event, so handlers see the view model already
        /// subscribed.
        /// </summary>
        protected override void OnAppearing()
        {
            LogType.Debug_Log($"IN {GetType().FullName} - OnAppearing()");

            SubscribeToViewModel();

            base.OnAppearing();

            OnAppearingEvent();
        }

        protected virtual void SubscribeToViewModel()
        {
        }

        protected virtual void UnsubscribeFromViewModel()
        {
        }

        /// <summary>
        /// Keyboard changes from the base page reach subclasses through OnKeyboardOpenCloseEvent,
        /// which does nothing unless overridden.
        /// </summary>
        protected override void InternalOnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
            OnKeyboardOpenCloseEvent(keyboardHeight, keyboardOpen);
        }

        public virtual void OnKeyboardOpenCloseEvent(double keyboardHeight, bool keyboardOpen)
        {
        }

        /// <summary>
        /// UnsubscribeFromViewModel is never called here; subclasses that subscribe must
        /// unsubscribe themselves.
        /// </summary>
        protected override void OnDisappearing()
        {
            LogType.Debug_Log($"In {GetType().Name} - OnDisappearing");

            base.OnDisappearing();

            OnDisappearingEvent();
        }

        public override void OnDisappearingByNavigation()
        {
            LogType.Debug_Log($"{GetType().Name} - OnDisappearingByNavigation");

            base.OnDisappearingByNavigation();
        }
    }
}
