using System.Threading.Tasks;
using BelviLix.Domain.Models;

namespace BelviLix.Domain.Services
{
    public interface IStepUpMFAService
    {
        /// <summary>
        /// True when this action had a confirmed step-up check recently enough to skip a new one.
        /// </summary>
        Task<bool> HasRecentValidConfirmedAccess(StepUpMFAType type);
        /// <summary>
        /// Drops every confirmed access, so the next guarded action asks again.
        /// </summary>
        Task<bool> CleanAllRecentConfirmedAccess();
        /// <summary>
        /// Record this only after the check succeeds.
        /// </summary>
        Task SaveConfirmedAccess(StepUpMFAType type);
    }
}
