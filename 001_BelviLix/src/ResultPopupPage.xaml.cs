/*
 * Creates the result popup around the given view model and loads its XAML layout.
 */
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class ResultPopupPage : BindablePopupPage<ResultPopupViewModel>
    {
        public ResultPopupPage(ResultPopupViewModel vm) : base(vm)
        {
            InitializeComponent();
        }
    }
}
