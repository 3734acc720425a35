/*
 * The privacy policy page's title, settable only inside the class.
 */
namespace BelviLix
{
    public partial class PrivacyPolicyViewModel
    {
        public string Title { get; private set; }
    }
}
