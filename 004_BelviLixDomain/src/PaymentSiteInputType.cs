/*
 * Kinds of payment site form inputs; Unknown is zero and so the default.
 */
namespace BelviLix.Domain
{
    public enum PaymentSiteInputType
    {
        Unknown,
        Text,
        Checkbox,
        Dropdown,
        Hidden
    }
}
