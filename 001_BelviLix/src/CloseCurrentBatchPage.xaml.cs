/*
 * Compiled-XAML page for closing the current batch. It hands the CloseCurrentBatchViewModel it is
 * given to its base page.
 */
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CloseCurrentBatchPage : BindableNavigablePage<CloseCurrentBatchViewModel>
    {
        public CloseCurrentBatchPage(CloseCurrentBatchViewModel vm) : base(vm)
        {
            InitializeComponent();
        }
    }
}
