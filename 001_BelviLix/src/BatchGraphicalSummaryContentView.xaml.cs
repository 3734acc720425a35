using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    /// <summary>
    /// The summary of the open or closed batches on the batch list; its view model is set by the
    /// page.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BatchGraphicalSummaryContentView : ContentView
    {
        public BatchGraphicalSummaryContentView()
        {
            InitializeComponent();
        }

        public BatchGraphicalSummaryViewModel ViewModel
        {
            get => BindingContext as BatchGraphicalSummaryViewModel;
            set => BindingContext = value;
        }
    }
}
