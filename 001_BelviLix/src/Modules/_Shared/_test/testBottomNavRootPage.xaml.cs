/*
 * A page that shows whatever view its BottomNavViewModel supplies, setting Content to each view
 * passed to the callback.
 */
namespace BelviLix.Modules._Shared._test
{
    using BelviLix;

    using Xamarin.Forms;

    public partial class testBottomNavRootPage : BindableNavigablePage<BottomNavViewModel>
    {
        public testBottomNavRootPage(BottomNavViewModel vm)
            : base(vm)
        {
            InitializeComponent();
            // Runs after InitializeComponent, so loading the XAML cannot overwrite content the
            // callback sets.
            ViewModel.GetAndSetInitialContent(ViewModel_OnNewContent);
        }

        private void ViewModel_OnNewContent(View newContent)
            => Content = newContent;
    }
}
