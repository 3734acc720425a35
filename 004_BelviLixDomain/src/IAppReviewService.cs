using BelviLix.Domain.Services;
using System.Threading.Tasks;

namespace BelviLix.Domain
{
    public interface IAppReviewService
    {
        /// <summary>
        /// Increases Count of the Opened Page
        /// NOTE: pageName is unique
        /// Save the used as json
        /// </summary>
        /// <param name="pageName"></param>
        /// <returns></returns>
        Task SetAppUsed(string pageName);

        /// <summary>
        /// Read-only: checking does not increase the page's count.
        /// </summary>
        Task<bool> MayBeShowReviewPopup(string pageName);

        /// <summary>
        /// Counts a successful transaction and tells whether to ask for a review now.
        /// </summary>
        Task<bool> NoticeTransactionSuccessfuklAndAskForReview();

        /// <summary>
        /// Call this function when 
        ///  The user pressed "Evaluate"
        ///  or
        ///  When User press the "Sign In" button
        ///  But it was "Merchant Id"
        /// </summary>
        /// <returns></returns>
        Task ClearUsedApps();
    }
}
