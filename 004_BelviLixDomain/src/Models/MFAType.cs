/*
 * Lists second-factor methods; None is zero and the default.
 */
namespace BelviLix.Domain.Models
{
    public enum MFAType
    {
        None,
        Sms,
        SoftwareToken
    }
}
