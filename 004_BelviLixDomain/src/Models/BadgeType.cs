/*
 * Lists transaction badges; AuthOnly, the first, is the default value.
 */
namespace BelviLix.Domain.Models
{
    public enum BadgeType
    {
        AuthOnly,
        Voided,
        Refund,
        Refunded,
        PartiallyRefunded
    }
}
