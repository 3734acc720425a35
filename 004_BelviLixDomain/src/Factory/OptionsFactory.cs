/*
 * Builds request options for transaction history and batch reports from user-entered date ranges.
 * Each public method converts both dates with the timezone localization service, formats them as
 * invariant "yyyy-MM-dd HH:mm:ss" strings and pairs them with a report command. The three history
 * methods share CreateTransaction and differ only in command: all, approved or declined. The batch
 * method builds its options directly, with a batch id and no record limit or field list.
 */
using System;
using System.Globalization;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;

namespace BelviLix.Domain.Factory
{
    public class OptionsFactory : IOptionsFactory
    {
        /// <summary>
        /// Converts user-timezone times to the API's time; the same instance serves every method.
        /// </summary>
        private readonly ITimezoneLocalizationService timezoneLocalizationService;

        public OptionsFactory(ITimezoneLocalizationService timezoneLocalizationService)
        {
            this.timezoneLocalizationService = timezoneLocalizationService;
        }

        public TransactionHistoryOptions CreateAllTransactionsOptions(string xKey, DateTime beginDate, DateTime endDate, int maxRecords, string xFields)
        {
            return CreateTransaction(Common.Commands.ReportAll, xKey, beginDate, endDate, maxRecords, xFields);
        }

        public TransactionHistoryOptions CreateApprovedTransactionsOptions(string principalKey, DateTime beginDate, DateTime endDate, int maxRecords, string xFields)
        {
            return CreateTransaction(Common.Commands.ReportApproved, principalKey, beginDate, endDate, maxRecords, xFields);
        }

        /// <summary>
        /// Unlike the history methods, this takes no field list to default, and the batch string
        /// passes through unchanged.
        /// </summary>
        public BatchOptions CreateClosedBatchOptions(string principalKey, DateTime beginDate, DateTime endDate, string batch)
        {
            var beginDateUTC = this.timezoneLocalizationService.ConvertUserTimezoneDatetimeToApi(beginDate);
            var endDateUTC = this.timezoneLocalizationService.ConvertUserTimezoneDatetimeToApi(endDate);

            return new BatchOptions(principalKey, Common.Commands.ReportBatch, beginDateUTC.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), endDateUTC.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), batch);
        }

        public TransactionHistoryOptions CreateDeclinedTransactionsOptions(string principalKey, DateTime beginDate, DateTime endDate, int maxRecords, string xFields)
        {
            return CreateTransaction(Common.Commands.ReportDeclined, principalKey, beginDate, endDate, maxRecords, xFields);
        }

        /// <summary>
        /// Shared by the three history methods, so any change to date conversion or field defaults
        /// applies to all of them at once.
        /// </summary>
        private TransactionHistoryOptions CreateTransaction(Common.Commands command, string xKey, DateTime beginDate, DateTime endDate, int maxRecords, string xFields)
        {
            var beginDateUTC = this.timezoneLocalizationService.ConvertUserTimezoneDatetimeToApi(beginDate);
            var endDateUTC = this.timezoneLocalizationService.ConvertUserTimezoneDatetimeToApi(endDate);

            // Null, empty or whitespace xFields falls back to the shipping, billing and
            // transaction field lists joined by commas in that order; any other value is sent as
            // given.
            if (string.IsNullOrWhiteSpace(xFields))
            {
                xFields = $"{Models.TransactionHistoryOptionsRequestConstructor.ShippingFieldsCSV},{Models.TransactionHistoryOptionsRequestConstructor.BillingFieldsCSV},{Models.TransactionHistoryOptionsRequestConstructor.TransactionFieldsCSV}";
            }

            // HH gives 24-hour hours, so 2 PM becomes 14, and the invariant culture keeps digits
            // and separators the same whatever the device locale.
            return new TransactionHistoryOptions(xKey, command, beginDateUTC.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), endDateUTC.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), xFields, maxRecords);
        }
    }
}
