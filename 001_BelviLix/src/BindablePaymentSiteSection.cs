/*
 * Holds one form section's id, name, params, field list and visibility for binding, and opens a
 * PaymentSiteSectionView for it through OpenSectionPageCommand. It also overrides the base
 * left-hand text action to show "Done" in DefaultRed, wired to Handle_CancelClick.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace BelviLix
{
    public class BindablePaymentSiteSection : BaseViewModel
    {
        public BindablePaymentSiteSection(bool isVisible = true)
        {
            IsVisible = isVisible;

            OpenSectionPageCommand =
                new Command(HandleOpenSectionPage);
        }

        private int _sectId;

        private string _sectName;

        private BindableParams _sectParams;

        private List<BindableLayout> _sectLayout;

        private bool _isVisible;

        public override string LeftText => "Done";

        public override Color LeftTextColor => Colors.DefaultRed;

        /// <summary>
        /// Each read creates a new EventHandler around Handle_CancelClick.
        /// </summary>
        public override System.EventHandler LeftTextClick => new System.EventHandler(Handle_CancelClick);

        public int SectId
        {
            get => _sectId;
            set => SetProperty(ref _sectId, value);
        }

        public string SectName
        {
            get => _sectName;
            set => SetProperty(ref _sectName, value);
        }

        public BindableParams SectParams
        {
            get => _sectParams;
            set => SetProperty(ref _sectParams, value);
        }

        public List<BindableLayout> SectLayout
        {
            get => _sectLayout;
            set => SetProperty(ref _sectLayout, value);
        }

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }

        public Command OpenSectionPageCommand { get; }

        /// <summary>
        /// Builds the page around this same instance, not a copy, and pushes it; being async void,
        /// the command returns before the push finishes.
        /// </summary>
        public async void HandleOpenSectionPage()
        {
            var page = new PaymentSiteSectionView(this);

            await NavPage.PushProviderAsync(page);
        }
    }
}
