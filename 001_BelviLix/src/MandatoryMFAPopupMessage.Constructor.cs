/*
 * Passes the setup view model to the base popup, then loads the XAML.
 */
namespace BelviLix
{
    public partial class MandatoryMFAPopupMessage
    {
        public MandatoryMFAPopupMessage(SetupMFAViewModel vm) : base(vm)
        {
            InitializeComponent();
        }
    }
}
