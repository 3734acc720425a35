/*
 * Pairs an Enabled setting, held as a string rather than a bool, with a list of email addresses.
 */
using System.Collections.Generic;

namespace BelviLix.Common
{
    public class MaxRetriesReachedNotificationDto
    {
        public string Enabled { get; set; }
        public List<string> EmailAddresses { get; set; }
    }
}
