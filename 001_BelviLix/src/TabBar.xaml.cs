/*
 * Shows a tab bar whose current page lives in a view model taken from the container, and hides the
 * bar when turned off or while the keyboard is open. PageFrom changes and SetPage both forward a
 * page to that view model. ShowTabbar and keyboard events both set IsVisible.
 */
using System.Runtime.CompilerServices;
using BelviLix.Data;
using Xamarin.Forms;

namespace BelviLix
{
    public partial class TabBar : BindableContentView<TabBarViewModel>, IKeyboardHandler
    {
        public TabBarType PageFrom
        {
            get => (TabBarType)GetValue(PageFromProperty);
            private set => SetValue(PageFromProperty, value);
        }

        public static readonly BindableProperty PageFromProperty = BindableProperty.Create("PageFrom", typeof(TabBarType), typeof(TabBar), TabBarType.None);

        public bool ShowTabbar
        {
            get => (bool)GetValue(ShowTabbarProperty);
            set => SetValue(ShowTabbarProperty, value);
        }

        /// <summary>
        /// Defaults to true, so the bar is shown unless a binding or caller turns it off.
        /// </summary>
        public static readonly BindableProperty ShowTabbarProperty = BindableProperty.Create("ShowTabbar", typeof(bool), typeof(TabBar), true, BindingMode.TwoWay);

		public TabBar()
		{
			InitializeComponent();

            // When no view model is registered, ViewModel stays unset; SetPage and a PageFrom
            // change tolerate that.
            if(DIContainer.Instance.TryResolve(out TabBarViewModel viewModel))
            {
                ViewModel = viewModel;
            }
		}

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == nameof(PageFrom))
            {
                this.ViewModel?.SetCurrentPage(PageFrom);
            }
            else if (propertyName == nameof(ShowTabbar)) 
            {
                // Setting ShowTabbar while the keyboard is open makes the bar visible over the
                // keyboard until the next keyboard event.
                IsVisible = ShowTabbar;
            }
        }

        public void OnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
            // With ShowTabbar true and keyboardOpen true, this gives false; when the keyboard
            // closes, the bar returns only if ShowTabbar is still true.
            IsVisible = ShowTabbar && !keyboardOpen;
        }

        public void SetPage (TabBarType tabBarType)
        {
            // Unlike a PageFrom change, this leaves PageFrom as it was, so the two can disagree.
            this.ViewModel?.SetCurrentPage(tabBarType);
        }
    }
}
