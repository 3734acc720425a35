/*
 * Hosts one customer section view at a time inside contentViewContainer. The constructor builds
 * the view for the view model's CurrentSection and registers ToggleContent as the view model's
 * show delegate. When the view model changes section it invokes that delegate, and the page swaps
 * in the matching view. Each view is built on first use and cached per section, so later visits
 * reuse the same instance. Appearing and disappearing are forwarded to the visible view.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class CustomerDetailsPage : BindableNavigablePage<CustomerDetailsViewModel>
    {
        private BindableContentView visibleContentView;
        /// <summary>
        /// Cache of views per section; a section's view is created once and reused for the page's
        /// lifetime.
        /// </summary>
        Dictionary<CustomerDetailsSections, BindableContentView> ContentViewsReferences;

        public CustomerDetailsPage(CustomerDetailsViewModel vm) : base(vm)
        {
            InitializeComponent();
            SetInitialContent();

            ViewModel.SetShowDelegate(ToggleContent);
        }

        void SetInitialContent()
        {
            var initialContent = GetBindableContentView(ViewModel.CurrentSection);
            
            // Null means CurrentSection matches no case in GetBindableContentView.
            if (initialContent == null)
                throw new ArgumentException("initial content invalid");

			if (ContentViewsReferences == null)
				ContentViewsReferences = new Dictionary<CustomerDetailsSections, BindableContentView>();
			var currentSection = ViewModel.CurrentSection;
			if (!ContentViewsReferences.ContainsKey(currentSection))
				ContentViewsReferences.Add(currentSection, initialContent);

			visibleContentView = initialContent;
			contentViewContainer.Children.Add(visibleContentView);

        }

        protected override void OnAppearing()
        {
			base.OnAppearing();

            visibleContentView?.OnAppearing();
        }

        protected override void OnDisappearing()
        {
			base.OnDisappearing();
            
			visibleContentView?.OnDisappearing();
        }

		void ToggleContent()
		{
			// Reads CurrentSection, which HandlePageShift has already updated before it invokes
			// the delegate.
			var bindableContentView = GetHextContent();

			contentViewContainer.Children.Clear();

			visibleContentView = bindableContentView;
			contentViewContainer.Children.Add(visibleContentView);

			// The newly shown view gets OnAppearing here, including a cached view that is being
			// shown again.
			visibleContentView?.OnAppearing();
		}

		BindableContentView GetHextContent()
		{
			if (ContentViewsReferences == null)
				ContentViewsReferences = new Dictionary<CustomerDetailsSections, BindableContentView>();
			var currentSession = ViewModel.CurrentSection;
			if (ContentViewsReferences.TryGetValue(currentSession, out var existingContent))
			{
				return existingContent;
			}
			var content = GetBindableContentView(currentSession);
			ContentViewsReferences.Add(currentSession, content);
			return content;
		}

        BindableContentView GetBindableContentView(CustomerDetailsSections section)
        {
            BindableContentView content = null;

            // Each section view receives its lazily created view model from
            // CustomerDetailsViewModel.
            switch (section)
            {
                case CustomerDetailsSections.GeneralInformation:
					content = new GeneralInformationPage(ViewModel.GeneralInformationViewModel);
					break;
                case CustomerDetailsSections.PaymentMethod:
					content = new PaymentMethodView(ViewModel.PaymentMethodViewModel);
					break;
                case CustomerDetailsSections.TransactionHistory:
					content = new CustomerTransactionHistoryView(ViewModel.CustomerTransactionHistoryViewModel);
					break;
				case CustomerDetailsSections.RecurringSchedule:
					content = new CustomerRecurringScheduleView(ViewModel.CustomerRecurringScheduleViewModel);
					break;
            }

            return content;
        }

        public override IEnumerable<BindableContentView> KeyboardAwareContentViews()
        {
            // Only the visible section view is reported for keyboard handling, or null before any
            // view is set.
            return visibleContentView == null ? null : new List<BindableContentView> { visibleContentView };
        }
    }
}
