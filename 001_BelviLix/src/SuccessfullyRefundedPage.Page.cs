/*
 * Builds the refund confirmation page on its view model and loads its XAML.
 */
namespace BelviLix
{
    public partial class SuccessfullyRefundedPage
    {
        public SuccessfullyRefundedPage(SuccessfullyRefundedViewModel vm) : base(vm)
        {
            InitializeComponent();
        }
    }
}
