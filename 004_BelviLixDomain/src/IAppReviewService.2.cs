/*
 * Contract for counting how often the app-review prompt is shown and asking whether to show it.
 */
using System.Threading.Tasks;

namespace BelviLix.Domain
{
    public interface IAppReviewService
    {
        Task IncreaseCountForShowingAppReview();

        Task<bool> ShouldShowAppReviewPopup();
    }
}
