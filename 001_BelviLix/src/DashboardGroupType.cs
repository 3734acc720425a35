/*
 * Card groups, with Unknown first as the implicit zero default.
 */
namespace BelviLix
{
    public enum DashboardGroupType
    {
        Unknown,
        Amex,
        Visa,
        Mastercard,
        Discover,
        Gift,
        Grant
    }
}
