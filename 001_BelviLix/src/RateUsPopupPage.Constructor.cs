/*
 * Builds the rate-us popup around its view model and loads its XAML.
 */
namespace BelviLix
{
    public partial class RateUsPopupPage
    {
        public RateUsPopupPage(RateUsViewModel vm) : base(vm)
        {
            InitializeComponent();
        }
    }
}
