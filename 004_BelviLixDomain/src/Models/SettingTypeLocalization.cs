/*
 * Maps each setting type to the lower camel case key string used for it, giving one fixed string
 * per listed type and an empty string for any other type.
 */
using BelviLix.Data;
using System;

namespace BelviLix.Domain.Models
{
    /// <summary>
    /// Contain static methods, that represent <see cref="SettingType"/> as string
    /// </summary>
    public static class SettingTypeLocalization
    {
        /// <summary>
        /// Convert setting type to string
        /// </summary>
        /// <param name="type">Setting type</param>        
        public static string GetLocalization(SettingType type)
        {
            switch(type)
            {
                case SettingType.UserSettings:              return "userSettings";
                case SettingType.PaymentSiteSettings:       return "paymentSiteSettings";
                case SettingType.SendPaymentRequestManagement: return "sendPaymentRequestManagement";
                case SettingType.DashboardSettings:         return "dashboardSettings";
                case SettingType.Notifications:             return "notifications";
                case SettingType.PortalFlags:               return "portalFlags";
                case SettingType.RecurringSchedules:        return "recurringSchedules";
                // The whole prefix is lowered here, so the key is "mfaSettings" rather than the
                // enum name with only its first letter lowered.
                case SettingType.MFASettings:               return "mfaSettings";
                case SettingType.ConvenienceFees:           return "convenienceFees";
                case SettingType.SalesTax:                  return "salesTax";
                case SettingType.Tip:                       return "tip";
                case SettingType.DeviceConfiguration:       return "deviceConfiguration";
                case SettingType.RecurringReportDefaultValues: return "recurringReportDefaultValues";
                case SettingType.TransactionCustomLabels:   return "transactionCustomLabels";
                case SettingType.TransactionRequiredFields: return "transactionRequiredFields";
                // An unlisted type is passed to Guard.ThrowInDebug with a true condition; if that
                // call returns, the caller gets an empty string instead of a key, so each new
                // setting type needs its own case here.
                default:
                    Guard.ThrowInDebug<NotImplementedException>(true, string.Format("Unknown localization for setting type {0}", type));
                    return "";
            }
        }
    }
}
