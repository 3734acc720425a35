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

        /// <summary>
        /// The user's MFA settings: the preferred type and whether the phone number is verified.
        /// </summary>
        Task<ServiceResult<MFASettings>> LoadMFASettings();

        /// <summary>
        /// Starts setting up an authenticator app (a new secret for it).
        /// </summary>
        Task<ServiceResult<CodeDeliveryDetails>> LoadGenerateNewMFA();

        /// <summary>
        /// Sends a code to the user's phone, for setting MFA up or for a step-up check; the resends
        /// send a new one.
        /// </summary>
        Task<ServiceResult<CodeDeliveryDetails>> SendSetupMFACode();
        Task<ServiceResult<CodeDeliveryDetails>> SendMFACode();
        Task<ServiceResult<CodeDeliveryDetails>> ResendMFASetupCode();
        Task<ServiceResult<CodeDeliveryDetails>> ResendMFACode();

        /// <summary>
        /// Checks the code the user typed: the authenticator app's while one is being set up, else
        /// the one sent to the phone. ErrorTypeValue tells a wrong code from an expired one.
        /// </summary>
        Task<ServiceResult> ConfirmGeneratedMFACode(bool isSetup, string code);
    }
}
