/*
 * Runs the MFA step-up steps: it reads the user's MFA choice from the settings service, starts
 * authenticator-app set-up through the authentication service, and sends and checks phone codes by
 * calling Cognito directly with the user's access token. The settingUpSoftwareToken flag ties
 * LoadGenerateNewMFA to ConfirmGeneratedMFACode, so the order is to fetch a secret and then
 * confirm. Exceptions from the direct Cognito calls come back as failed results instead of being
 * thrown.
 */
using System;
using System.Threading.Tasks;
using Amazon.CognitoIdentityProvider;
using Amazon.CognitoIdentityProvider.Model;
using Amazon.Runtime;
using BelviLix.Domain.Models;
using BelviLix.Mobile.Data;

namespace BelviLix.Domain.Services
{
    /// <summary>
    /// The step-up screen's codes, over the sign-in service: an authenticator app's set-up
    /// (through IAuthenticationService) and codes sent to the user's phone number (attribute
    /// verification).
    /// </summary>
    public partial class StepUpMFAService
    {
        /// <summary>
        /// The standard Cognito attribute named by both the send and the verify request, so the
        /// code checked is the one sent to the phone.
        /// </summary>
        const string PhoneNumberAttribute = "phone_number";

        readonly IAuthenticationService authenticationService;
        readonly ISettingService settingService;
        /// <summary>
        /// Set by LoadGenerateNewMFA and cleared only by a successful authenticator verification,
        /// so a failed code can be retried on the same path.
        /// </summary>
        bool settingUpSoftwareToken;

        public StepUpMFAService(IAuthenticationService authenticationService, ISettingService settingService) : this()
        {
            this.authenticationService = authenticationService;
            this.settingService = settingService;
        }

        public async Task<ServiceResult<MFASettings>> LoadMFASettings()
        {
            var response = await settingService.LoadMFASettings();
            // A success with no data also counts as failure, passing on whatever error message the
            // response has.
            if (!response.IsSuccess || response.Data == null)
                return ServiceResult<MFASettings>.Failure(response.ErrorMessage);
            // Authenticator wins over SMS: EnableSoftwareMfa true gives SoftwareToken even with a
            // verified phone; else a verified phone gives Sms, otherwise None.
            var settings = new MFASettings
            {
                PreferredMFASettings = response.Data.EnableSoftwareMfa ? MFAType.SoftwareToken : response.Data.PhoneNumberVerified ? MFAType.Sms : MFAType.None,
                IsPhoneNumberVerified = response.Data.PhoneNumberVerified
            };
            return ServiceResult<MFASettings>.Success(settings);
        }

        public async Task<ServiceResult<CodeDeliveryDetails>> LoadGenerateNewMFA()
        {
            var secret = await authenticationService.GetSecretCodeAsync();
            if (!secret.IsSuccess)
                return ServiceResult<CodeDeliveryDetails>.Failure(secret.ErrorMessage);
            // The secret itself is not passed on; only the flag and a SOFTWARE_TOKEN marker record
            // that set-up began.
            settingUpSoftwareToken = true;
            return ServiceResult<CodeDeliveryDetails>.Success(new CodeDeliveryDetails { DeliveryMedia = "SOFTWARE_TOKEN" });
        }

        /// <summary>
        /// All four send and resend calls make the same phone-code request.
        /// </summary>
        public Task<ServiceResult<CodeDeliveryDetails>> SendSetupMFACode() => SendPhoneCode();

        public Task<ServiceResult<CodeDeliveryDetails>> SendMFACode() => SendPhoneCode();

        public Task<ServiceResult<CodeDeliveryDetails>> ResendMFASetupCode() => SendPhoneCode();

        public Task<ServiceResult<CodeDeliveryDetails>> ResendMFACode() => SendPhoneCode();

        public async Task<ServiceResult> ConfirmGeneratedMFACode(bool isSetup, string code)
        {
            // Only a set-up after a fetched secret takes the authenticator path; every other
            // confirmation is checked as a phone code.
            if (isSetup && settingUpSoftwareToken)
            {
                var verified = await authenticationService.VerifySoftwareMFAAsync(code);
                // Any failure here is marked CodeMismatch, whatever its cause.
                if (verified.IsSuccess)
                    settingUpSoftwareToken = false;
                else
                    verified.ErrorTypeValue = ServiceErrorTypes.CodeMismatch;
                return verified;
            }
            try
            {
                var tokens = await authenticationService.GetUserTokensAsync();
                await Client().VerifyUserAttributeAsync(new VerifyUserAttributeRequest { AccessToken = tokens?.AccessToken, AttributeName = PhoneNumberAttribute, Code = code });
                return ServiceResult.Success();
            }
            catch (CodeMismatchException e)
            {
                // Wrong and expired codes get their own error types so callers can tell them
                // apart; other exceptions set none.
                return new ServiceResult(false, ServiceError.FromError(e)) { ErrorTypeValue = ServiceErrorTypes.CodeMismatch };
            }
            catch (ExpiredCodeException e)
            {
                return new ServiceResult(false, ServiceError.FromError(e)) { ErrorTypeValue = ServiceErrorTypes.ExpiredCode };
            }
            catch (Exception e)
            {
                return ServiceResult.Failure(ServiceError.FromError(e));
            }
        }

        async Task<ServiceResult<CodeDeliveryDetails>> SendPhoneCode()
        {
            try
            {
                var tokens = await authenticationService.GetUserTokensAsync();
                var response = await Client().GetUserAttributeVerificationCodeAsync(new GetUserAttributeVerificationCodeRequest { AccessToken = tokens?.AccessToken, AttributeName = PhoneNumberAttribute });
                // Delivery details may be absent, which leaves all three fields null.
                return ServiceResult<CodeDeliveryDetails>.Success(new CodeDeliveryDetails
                {
                    AttributeName = response.CodeDeliveryDetails?.AttributeName,
                    DeliveryMedia = response.CodeDeliveryDetails?.DeliveryMedium,
                    Destination = response.CodeDeliveryDetails?.Destination
                });
            }
            catch (Exception e)
            {
                return ServiceResult<CodeDeliveryDetails>.Failure(ServiceError.FromError(e));
            }
        }

        /// <summary>
        /// A new client per call with anonymous credentials: these user calls are authorized by the
        /// access token each request carries.
        /// </summary>
        static AmazonCognitoIdentityProviderClient Client() => new AmazonCognitoIdentityProviderClient(new AnonymousAWSCredentials(), AmazonCognitoConfig.Region);
    }
}
