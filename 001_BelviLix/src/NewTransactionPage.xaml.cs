using Xamarin.Forms.Xaml;

namespace BelviLix
{
    /// <summary>
    /// The new-transaction form: the card-reader view or the keyed card and check view, as the
    /// view model's form visibility says.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewTransactionPage : BindableNavigablePage<BaseNewTransactionViewModel>
    {
        public NewTransactionPage(BaseNewTransactionViewModel vm) : base(vm)
        {
            InitializeComponent();
        }
    }
}
