/*
 * Notification settings for reaching the maximum retries: an Enabled string and a list of
 * recipient addresses.
 */
using System.Collections.Generic;

namespace BelviLix.Mobile.Data.Dto
{
    public class MaxRetriesReachedNotificationDto
    {
        public string Enabled { get; set; }
        public List<string> EmailAddresses { get; set; }
    }
}
