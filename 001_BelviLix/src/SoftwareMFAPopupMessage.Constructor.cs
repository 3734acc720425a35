/*
 * Builds the popup on the MFA setup view model and loads its XAML.
 */
namespace BelviLix
{
    public partial class SoftwareMFAPopupMessage
    {
        public SoftwareMFAPopupMessage(SetupMFAViewModel vm) : base(vm)
        {
            InitializeComponent();
        }
    }
}
