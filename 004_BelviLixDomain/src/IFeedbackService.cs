using System.Threading.Tasks;
namespace BelviLix.Domain
{
    public interface IFeedbackService
    {
        /// <summary>
        /// Returns a feedback URL built for the current user.
        /// </summary>
        Task<string> GenerateFeedbackUrl();

        /// <summary>
        /// Asks the user for their feedback under the subject; null or blank when they cancel.
        /// </summary>
        Task<string> ShowFeedback(string subject);

        /// <summary>
        /// Hands the feedback to the mail composer, addressed to support; false when it fails.
        /// </summary>
        Task<bool> SendEmail(string feedback);
    }
}
