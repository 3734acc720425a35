/*
 * Holds the subject and body text of a payment request message, copied from the server DTO or
 * taken from a built-in template. The text is sent back as a dictionary without blank entries.
 */
using System.Collections.Generic;
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Domain.Services
{
    public class GalnelorSendPaymentRequestManagementRecordData : IDataDictionaryConverter
    {
        public string Content { get; set; }
        public string Subject { get; set; }

        public static GalnelorSendPaymentRequestManagementRecordData FromDto(GalnelorSendPaymentRequestManagementRecordDataDto dataDto)
        {
            var settingsData = new GalnelorSendPaymentRequestManagementRecordData();
            // With a null DTO both texts stay null, so the dictionary comes out empty.
            if (dataDto != null)
            {
                settingsData.Content = dataDto.Content;
                settingsData.Subject = dataDto.Subject;
            }

            return settingsData;
        }

        /// <summary>
        /// The template keeps bracketed placeholders such as [name] and [company] as literal text.
        /// </summary>
        public static GalnelorSendPaymentRequestManagementRecordData GetDefaultData()
        {
            return new GalnelorSendPaymentRequestManagementRecordData
            {
                Content = "Dear [name],\n\nThis is a reminder that your[company] payment is due.Click [link] to make your payment.Thank you for your business!\n\nSincerely,\n\n[company] Billing Department",
                Subject = "A new [invoice] from [company]",
            };
        }

        public Dictionary<string, string> ConvertDataToDictionary()
        {
           var values = new Dictionary<string, string>();
            // Content is dropped only when null or empty, while Subject is also dropped when
            // whitespace-only. The keys are content and subject, so a default record yields both.
            if (!string.IsNullOrEmpty(Content))
                values.Add(nameof(Content).ToLowerInvariant(), Content);
            if (!string.IsNullOrWhiteSpace(Subject))
                values.Add(nameof(Subject).ToLowerInvariant(), Subject);

             return values;
            }
        }
    }
