/*
 * Generic content view that keeps a typed view model in step with the binding context and ties
 * view-model subscription to visibility. OnAppearing subscribes before the base raises its
 * appearing event, and OnDisappearing unsubscribes before the disappearing event.
 * DetachBindingContextAndViewModel clears both references together.
 */
using System.ComponentModel;

using Xamarin.Essentials;
using Xamarin.Forms;

using static BelviLix.Constants;

namespace BelviLix
{
    public class BindableContentView<TViewModel> : BindableContentView where TViewModel : BaseViewModel
    {
        protected override void OnBindingContextChanged()
        {
            LogType.Debug_Log($"IN {GetType().Namespace}.{GetType().Name} - OnBindingContext Changed");

            // A null context leaves ViewModel as it was and skips the base call.
            if (BindingContext == null)
            {
                return;
            }

            // The cast throws InvalidCastException if the context is not a TViewModel.
            ViewModel = (TViewModel)BindingContext;

            base.OnBindingContextChanged();
        }

        public TViewModel ViewModel { get; set; }

        /// <summary>
        /// The passed view model is not stored, so ViewModel stays null until a binding context
        /// arrives.
        /// </summary>
        public BindableContentView(TViewModel viewModel) : base()
        {
        }

        public BindableContentView() : base()
        {
        }

        public override void OnAppearing()
        {
            LogType.Debug_Log($"IN {GetType().Namespace}.{GetType().Name} - OnAppearing Method");

            // Subscribing first means handlers of the base's appearing event already see a
            // subscribed view.
            SubscribeToViewModel();

            base.OnAppearing();
        }

        public virtual void SubscribeToViewModel()
        {
        }

        public virtual void UnsubscribeFromViewModel()
        {
        }

        public override void OnDisappearing()
        {
            LogType.Debug_Log($"IN {GetType().Namespace}.{GetType().Name} - OnDisappearing Method");

            UnsubscribeFromViewModel();

            base.OnDisappearing();
        }

        protected override void BindableContentView_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
            }
        }

        public override void DetachBindingContextAndViewModel()
        {
            if (BindingContext == null)
            {
                return;
            }

            BindingContext = null;
            // Needed because the null assignment above reaches OnBindingContextChanged, which
            // returns early on null and leaves ViewModel set.
            ViewModel = null;
        }
    }
}
