using System;

namespace BelviLix.Domain.Models
{
    /// <summary>
    /// Contains extension for conversion LastTransactionStatus
    /// </summary>
    public static class ScheduleLastTransactionStatusExtension
    {
        /// <summary>
        /// Convert schedule last transaction status from string type to <see cref="ScheduleLastTransactionStatusType"/>
        /// </summary>
        /// <param name="status">Status string</param>
        /// <returns></returns>
        public static ScheduleLastTransactionStatusType ConvertStatus(string status)
        {
            // The server string must equal the enum name exactly, including case; anything else,
            // null included, becomes None.
            if (status == ScheduleLastTransactionStatusType.Approved.ToString())
            {
                return ScheduleLastTransactionStatusType.Approved;
            }
            else if (status == ScheduleLastTransactionStatusType.Declined.ToString())
            {
                return ScheduleLastTransactionStatusType.Declined;
            }
            else if (status == ScheduleLastTransactionStatusType.Error.ToString())
            {
                return ScheduleLastTransactionStatusType.Error;
            }
            return ScheduleLastTransactionStatusType.None;
        }
    }
}
