/*
 * Builds the feedback form URL from BaseFeedbackUrl plus query parameters. These are the
 * Application constant, the selected principal's CompanyName and, if present, the persisted user
 * email. The two dynamic values are URL-encoded with WebUtility.
 */
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using System.Net;
using System.Threading.Tasks;

namespace BelviLix.Domain
{
    public partial class FeedbackService : IFeedbackService
    {
        public const string BaseFeedbackUrl = "https://feedback-forms.example/forms/FEEDBACK_FORM_ID/";
        public const string Application = "Mobile";

        public FeedbackService(IPrincipalService principalService, IUserService userService)
        {
            this.PrincipalService = principalService;
            this.UserService = userService;
        }

        private IPrincipalService PrincipalService { get; }

        private IUserService UserService { get; }

        public async Task<string> GenerateFeedbackUrl()
        {
            var dba = await this.PrincipalService.GetSelectedPrincipalAsync();
            var userEmail = this.UserService.GetPersistedUserEmail();

            // BaseFeedbackUrl ends in "/", so the query string starts straight after it with "?".
            var url = FeedbackService.BaseFeedbackUrl + "?Field121=" + FeedbackService.Application;
            url += "&Field118=" + WebUtility.UrlEncode(dba.CompanyName);
            // With no persisted email, the email parameter is left out entirely rather than sent
            // empty.
            if (!string.IsNullOrEmpty(userEmail))
            {
                var encodedUserEmail = WebUtility.UrlEncode(userEmail);
                url += "&Field119=" + encodedUserEmail;
            }

            return url;
        }
    }
}
