/*
 * Names each kind of settings record, each matching a load method of IGalnelorService; member
 * order fixes the numbers, so inserting one would renumber the rest.
 */
namespace BelviLix.Domain.Models
{
    public enum SettingType
    {
        UserSettings,
        DashboardSettings,
        Notifications,
        PaymentSiteSettings,
        SendPaymentRequestManagement,
        PortalFlags,
        RecurringSchedules,
        MFASettings,
        ConvenienceFees,
        SalesTax,
        Tip,
        DeviceConfiguration,
        RecurringReportDefaultValues,
        TransactionCustomLabels,
        TransactionRequiredFields
    }
}
