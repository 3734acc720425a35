/*
 * Content views that host a view model and relay lifecycle and keyboard events to it. The
 * non-generic base turns IsVisible changes into OnAppearing and OnDisappearing. On each of those
 * calls and on every keyboard event it makes sure the keyboard scroller was created once, through
 * CreateKeyboardScroller, whose default returns none. NotifyOnKeyboardEvent passes each event to
 * the view itself, the scroller and the KeyboardHandlers list. The generic subclass keeps
 * ViewModel as a bindable property whose change callback also makes the new model the binding
 * context, and forwards OnAppearing and OnDisappearing to that model.
 */
using BelviLix.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix
{
    public partial class BindableContentView<TViewModel> : BindableContentView where TViewModel : BaseViewModel
    {
        /// <summary>
        /// A value that is not a TViewModel becomes null; setting ViewModel to anything, null
        /// included, points the binding context at the result.
        /// </summary>
        public static readonly BindableProperty ViewModelProperty = BindableProperty.Create(
                  nameof(ViewModel),
                  typeof(TViewModel),
                  typeof(BindableContentView),
                  defaultBindingMode: BindingMode.OneWay,
                  propertyChanged: (bindable, oldValue, newValue) =>
                  {
                      if (bindable is BindableContentView<TViewModel> contentView)
                      {
                          var vm = newValue as TViewModel;

                          contentView.ViewModel = vm;
                          contentView.BindingContext = contentView.ViewModel;
                      }
                  });
        public TViewModel ViewModel
        {
            get => (TViewModel)GetValue(ViewModelProperty);
            set => SetValue(ViewModelProperty, value);
        }

        /// <summary>
        /// Makes the view model this view's ViewModel and binding context.
        /// </summary>
        protected void SetViewModelAndDataContext(TViewModel viewModel)
        {
            ViewModel = viewModel;
            BindingContext = viewModel;
        }

        private bool hasPresetedBindingContext;

        /// <summary>
        /// Returning true means the subclass has set up the binding context itself, and the
        /// constructor then leaves it alone.
        /// </summary>
        public virtual bool OnBindingContextPreset(TViewModel viewModel)
        {
            return false;
        }

        /// <summary>
        /// Assigning ViewModel runs the property callback first, which already makes a non-null
        /// model the binding context before OnBindingContextPreset is called.
        /// </summary>
        public BindableContentView(TViewModel viewModel) : base()
        {
            ViewModel = viewModel;

            hasPresetedBindingContext = OnBindingContextPreset(ViewModel);

            if (!hasPresetedBindingContext)
                this.BindingContext = ViewModel;
        }


        public BindableContentView() : base()
        {
            
        }

        /// <summary>
        /// The base runs first, so the view's own event and keyboard scroller are handled before
        /// the model is told.
        /// </summary>
        public override void OnAppearing()
        {
            base.OnAppearing();

            ViewModel?.OnAppearing();
        }

        public virtual void SubscribeToViewModel()
        {}

        public virtual void UnsubscribeFromViewModel()
        { }

        /// <summary>
        /// Lets go of the view model: unsubscribes from it and clears it and the binding context.
        /// </summary>
        public virtual void DetachBindingContextAndViewModel()
        {
            // Unsubscribe runs only while a model is still attached, so a second call skips it.
            if (ViewModel != null)
                UnsubscribeFromViewModel();
            ViewModel = null;
            BindingContext = null;
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();

            ViewModel?.OnDisappearing();
        }

        /// <summary>
        /// Climbs Parent links to the nearest Page and shows the alert there; throws
        /// InvalidOperationException when no Page is above the view.
        /// </summary>
        public async Task NotImplementedMessage(string title = "Not implemented", string description = "This feature is not currently implemented")
        {
            Element parent = Parent;

            Page pageParent = null;

            while (parent != null)
            {
                if (parent is Page asPage)
                {
                    pageParent = asPage;
                    break;
                }
                else
                {
                    parent = parent?.Parent;
                }
            }

            if (pageParent == null)
                throw new InvalidOperationException("expecting a Page parent");

            pageParent?.DisplayAlert(title, description, "Ok");
        }

    }


    public class BindableContentView : ContentView, ILifecycleAwareContentProvider
    {
        private bool keyboardScrolledEnsured;

        public BindableContentView() : base()
        {
            // Watching its own PropertyChanged lets visibility drive the lifecycle: IsVisible true
            // calls OnAppearing, false calls OnDisappearing.
            PropertyChanged += BindableContentView_PropertyChanged;
        }

        public void SetTabBarTypeValueFrom(TabBarControlTemplateProviderExtension provider)
        {
            TabBarTypeValue = provider.TabBarTypeValue;
        }

        public TabBarType TabBarTypeValue { get; private set; }

        public View ProvidedContent => Content;

        public event Action OnAppearingEvent;
        public event Action OnDisappearingEvent;

        private void BindableContentView_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == VisualElement.IsVisibleProperty.PropertyName)
            {
                if (IsVisible)
                {
                    OnAppearing();
                }
                else
                {
                    OnDisappearing();
                }
            }
        }

        /// <summary>
        /// Works out a height for the keyboard scroller: the content's own height once laid out,
        /// else the parent's height when the content fills both ways, else -1, and then the
        /// scroller is not told. For example, content height 0 with both Fill and parent height 640
        /// gives 640.
        /// </summary>
        public virtual void OnAppearing()
        {
            OnAppearingEvent?.Invoke();

            var horizontalFill = Content.HorizontalOptions.Alignment == LayoutAlignment.Fill;
            var verticalFill = Content.VerticalOptions.Alignment == LayoutAlignment.Fill;

            double fillHeight = -1;

            if (Content.Height > 0)
            {
                fillHeight = Content.Height;
            }
            else if (horizontalFill && verticalFill)
            {
                fillHeight = (Parent as VisualElement).Height;
            }
            EnsureKeyboardScroller();
            if (fillHeight != -1)
                KeyboardScroller?.OnAppearing(fillHeight);
        }

        public virtual void OnDisappearing()
        {
            OnDisappearingEvent?.Invoke();
            EnsureKeyboardScroller();
            KeyboardScroller?.OnDisappearing();
        }

        private KeyboardScroller KeyboardScroller { get; set; }

        public virtual IEnumerable<IKeyboardHandler> KeyboardHandlers()
        {
            return null;
        }

        /// <summary>
        /// Last values passed to NotifyOnKeyboardEvent, kept so subclasses can read the keyboard
        /// state later.
        /// </summary>
        public double keyboardHeightLastReported = 0; 
        public bool keyboardOpenLastReported = false;

        /// <summary>
        /// Forwards in a fixed order: to the view itself when it implements IKeyboardHandler, to
        /// the scroller with ExtraKeyboardHeight as its offset, then to each KeyboardHandlers
        /// entry; a null list is skipped.
        /// </summary>
        public virtual void NotifyOnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
            keyboardHeightLastReported = keyboardHeight;
            keyboardOpenLastReported = keyboardOpen;

            (this as IKeyboardHandler)?.OnKeyboardEvent(keyboardHeight, keyboardOpen);

            EnsureKeyboardScroller();

            var extraKeyboardOffset = ExtraKeyboardHeight(keyboardOpen);

            KeyboardScroller?.OnKeyboardEvent(keyboardHeight, extraKeyboardOffset, keyboardOpen);

            var handlers = KeyboardHandlers();
            if (handlers != null)
            {
                foreach (var h in handlers)
                    h.OnKeyboardEvent(keyboardHeight, keyboardOpen);
            }
        }

        public virtual double ExtraKeyboardHeight(bool keyboardOpen)
        {
            return 0f;
        }

        /// <summary>
        /// The flag, not the scroller, records creation, so CreateKeyboardScroller is called once
        /// even when it returns null.
        /// </summary>
        private void EnsureKeyboardScroller()
        {
            if (!keyboardScrolledEnsured)
            {
                KeyboardScroller = CreateKeyboardScroller();
                keyboardScrolledEnsured = true;
            }
        }

        public virtual KeyboardScroller CreateKeyboardScroller()
        {
            return null;
        }

        private void InvokeOnMainThread(Func<bool> predicate, Action action)
        {
            if (predicate())
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    action?.Invoke();
                });
            }
        }

        public IPlatformKeyboardConfiguration PlatformKeyboardConfiguration => DIContainer.Instance.Resolve<IPlatformKeyboardConfiguration>();

        public void Android_InvokeOnMainThread(Action action)
        {
            InvokeOnMainThread(
                () => Device.RuntimePlatform == Device.Android,
                action);
        }

        public void iOS_InvokeOnMainThread(Action action)
        {
            InvokeOnMainThread(
                () => Device.RuntimePlatform == Device.iOS,
                action);
        }

        /// <summary>
        /// Looks up the template child named "tabbar"; a missing child or one of another type gives
        /// null.
        /// </summary>
        public TabBar GetTabBar()
        {
            var obj = GetTemplateChild("tabbar");

            if (obj is TabBar tabBar)
            {
                return tabBar;
            }
            else return null;
            
        }
    }
}
