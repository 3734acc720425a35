/*
 * Models recurring-schedule retry settings. FromDto and ConvertDataToDictionary shift the two
 * retry counts by one in opposite directions, so the record holds values one lower than the
 * server's. A read-then-write round trip therefore sends the same numbers back, provided they fall
 * within the accepted ranges.
 */
using System.Collections.Generic;
using BelviLix.Mobile.Data.Dto.HttpRequest;
using BelviLix.Domain.Models;

namespace BelviLix.Domain.Services
{
    public class GalnelorRecurringSchedulesRecordData : IDataDictionaryConverter
    {
        /// <summary>
        /// These are read each time GetDefaultData runs. They are in-record values, so a 3 here is
        /// sent as 4.
        /// </summary>
        public static int DefaultDaysBetweenRetries = 3;
        public static int DefaultFailedTransactionRetryTimes = 3;

        public bool SetNewCardAsDefault { get; set; }
        public bool AllowInitialTransactionToDecline { get; set; }
        public int FailedTransactionRetryTimes { get; set; }
        public int DaysBetweenRetries { get; set; }
        public AfterMaxRetriesActionType AfterMaxRetriesAction { get; set; }

        public static GalnelorRecurringSchedulesRecordData FromDto(GalnelorRecurringSchedulesRecordDataDto dataDto)
        {
            var settingsData = new GalnelorRecurringSchedulesRecordData();
            // A null DTO leaves both booleans false and both counts 0, unlike GetDefaultData;
            // AfterMaxRetriesAction takes its type's default.
            if (dataDto != null)
            {
                settingsData.SetNewCardAsDefault = dataDto.Set_new_card_as_default;
                settingsData.AllowInitialTransactionToDecline = dataDto.Allow_initial_transaction_to_decline;
                // Example: a server Days_between_retries of 5 is stored as 4.
                settingsData.DaysBetweenRetries = dataDto.Days_between_retries - 1;
                settingsData.FailedTransactionRetryTimes = dataDto.Failed_transaction_retry_times - 1;
                settingsData.AfterMaxRetriesAction =
                    dataDto.After_max_retries_action.ConvertAfterMaxRetriesActionType();
            }

            return settingsData;
        }

        public static GalnelorRecurringSchedulesRecordData GetDefaultData()
        {
            return new GalnelorRecurringSchedulesRecordData
            {
                AfterMaxRetriesAction = AfterMaxRetriesActionType.ContinueNextInterval,
                AllowInitialTransactionToDecline = false,
                DaysBetweenRetries = DefaultDaysBetweenRetries,
                FailedTransactionRetryTimes = DefaultFailedTransactionRetryTimes,
                SetNewCardAsDefault = true
            };
        }

        public Dictionary<string, string> ConvertDataToDictionary()
        {
            // With the defaults this yields set_new_card_as_default "true", days_between_retries
            // "4", failed_transaction_retry_times "4" and the mapped after-max action.
            var values = new Dictionary<string, string>();
            // The booleans are sent only when true.
            if (SetNewCardAsDefault)
                values.Add(nameof(GalnelorRecurringSchedulesRecordDataDto.Set_new_card_as_default).ToLowerInvariant(),
                    SetNewCardAsDefault.ToString().ToLowerInvariant());
            if (AllowInitialTransactionToDecline)
                values.Add(nameof(GalnelorRecurringSchedulesRecordDataDto.Allow_initial_transaction_to_decline).ToLowerInvariant(),
                    AllowInitialTransactionToDecline.ToString().ToLowerInvariant());
            // Only in-record days 1 to 99 are written, sent as 2 to 100; 0 or anything outside
            // that range is omitted. Retries 0 to 10 go out as 1 to 11.
            if (DaysBetweenRetries >= 1 && DaysBetweenRetries <= 99)
                values.Add(nameof(GalnelorRecurringSchedulesRecordDataDto.Days_between_retries).ToLowerInvariant(), (DaysBetweenRetries + 1).ToString());
            if (FailedTransactionRetryTimes >= 0 && FailedTransactionRetryTimes <= 10)
                values.Add(nameof(GalnelorRecurringSchedulesRecordDataDto.Failed_transaction_retry_times).ToLowerInvariant(),
                    (FailedTransactionRetryTimes + 1).ToString());
            // After_max_retries_action is always written, whatever the other fields hold.
            values.Add(nameof(GalnelorRecurringSchedulesRecordDataDto.After_max_retries_action).ToLowerInvariant(),
                AfterMaxRetriesAction.MapToDto());

            return values;
        }
    }
}
