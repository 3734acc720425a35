/*
 * Asks the user for feedback in a prompt and hands it to the device's mail composer, addressed to
 * the support address.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace BelviLix.Domain
{
    public partial class FeedbackService
    {
        public const string FeedbackEmail = "support@company.example";

        /// <summary>
        /// An empty subject is titled "Feedback"; the task gives the text the user entered.
        /// </summary>
        public Task<string> ShowFeedback(string subject)
            => Xamarin.Forms.Application.Current.MainPage.DisplayPromptAsync(string.IsNullOrEmpty(subject) ? "Feedback" : subject, "Tell us what you think");

        /// <summary>
        /// True only means the composer opened; whether the mail is sent is left to the user.
        /// </summary>
        public async Task<bool> SendEmail(string feedback)
        {
            try
            {
                await Email.ComposeAsync(new EmailMessage { Subject = "Feedback", Body = feedback, To = new List<string> { FeedbackEmail } });
                return true;
            }
            catch (Exception)
            {
                // Any failure to open the composer, such as no mail app, becomes false instead of
                // being thrown.
                return false;
            }
        }
    }
}
