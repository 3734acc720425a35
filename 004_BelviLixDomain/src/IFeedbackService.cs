using System.Threading.Tasks;
namespace BelviLix.Domain
{
    public interface IFeedbackService
    {
        /// <summary>
        /// Returns a feedback URL built for the current user.
        /// </summary>
        Task<string> GenerateFeedbackUrl();
    }
}
