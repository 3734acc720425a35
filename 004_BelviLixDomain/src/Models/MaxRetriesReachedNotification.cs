using BelviLix.Mobile.Data.Dto;
using System.Collections.Generic;

namespace BelviLix.Domain.Models
{
    /// <summary>
    /// Class that indicates if client will be notified with specific my_key
    /// and/or email addresses for max failed transaction
    /// </summary>
    public class MaxRetriesReachedNotification
    {
        public bool Enabled { get; set; }

        public List<string> EmailAddresses { get; set; }

        public MaxRetriesReachedNotification()
        {
            // Starts empty so callers can Add without a null check.
            EmailAddresses = new List<string>();
        }

        public static MaxRetriesReachedNotificationDto ToDto(MaxRetriesReachedNotification maxRetriesReachedNotification)
        {
            var maxRetriesDto = new MaxRetriesReachedNotificationDto();
            // Shares the same list instance, so later changes to the model's list also show up in
            // the DTO.
            maxRetriesDto.EmailAddresses = maxRetriesReachedNotification.EmailAddresses;
            // Sent as the lowercase text "true" or "false", not as a JSON boolean.
            maxRetriesDto.Enabled = maxRetriesReachedNotification.Enabled.ToString().ToLowerInvariant();
            return maxRetriesDto;
        }
    }
}
