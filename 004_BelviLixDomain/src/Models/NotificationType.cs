/*
 * Lists notification kinds; Covid19 is zero and so the default value.
 */
namespace BelviLix.Domain.Models
{
    public enum NotificationType
    {
        Covid19,
        AccountUpdater,
        PhonePayFree
    }
}
