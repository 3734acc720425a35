/*
 * Sends email requests by posting an options object to a fixed send endpoint. Both SendEmail
 * overloads and the welcome method go through InternalSendMail. It adds origin and referer headers
 * and maps the HTTP outcome to success, no-internet, an error carrying the response exception, or
 * a generic failure. The welcome method builds its template from the persisted user email before
 * sending.
 */
using BelviLix.Data;
using BelviLix.Mobile.Data.Http;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BelviLix.Domain
{
    public class SendEmailService : ISendEmailService
    {
        private readonly IHttpService httpService;
        private readonly IUserService userService;
        private readonly string SoftwareName = ApplicationSettings.SoftwareName;
        /// <summary>
        /// ServerUrl is given a complete absolute address rather than a path.
        /// </summary>
        private readonly string SendUrl = ApplicationSettings.ServerUrl("https://api.emailjs.com/api/v1.0/email/send");

        public SendEmailService(IHttpService httpService, IUserService userService)
        {
            this.httpService = httpService;
            this.userService = userService;
        }

        private async Task<Headers[]> GetHeaders()
        {
            // No Authorization header is sent, only origin and referer. The method awaits nothing,
            // so it returns an already-completed task.
            return new Headers[] { new Headers("origin", SoftwareName), new Headers("referer", SoftwareName) };
        }

        /// <summary>
        /// Generic so any options type can be posted as the body. The response is read as a string,
        /// but only its success flag and exception are used.
        /// </summary>
        private async Task<ServiceResult> InternalSendMail<T>(T options)
        {
            try
            {
                var headers = await GetHeaders();
                // With no relative path, the HTTP service uses SendUrl as given.
                var response = await httpService.PostAsync<string>(SendUrl, null, options, headers);
                if (response.IsSuccessful)
                {
                    return ServiceResult.Success();
                }

                if (response.IsNoInternetException())
                {
                    return ServiceResult.NoInternetConnection();
                }

                // Non-connectivity failures carry the response's exception, wrapped by
                // ServiceError.FromError.
                return ServiceResult.Failure(ServiceError.FromError(response.Exception));
            }
            catch (Exception)
            {
                // Exceptions collapse into a generic message failure, and their details are not
                // passed on.
                return ServiceResult.GenericMessageFailure();
            }
        }

        public async Task<ServiceResult> SendEmail(CustomSendPaymentRequestEmailOptions options)
        {
            return await InternalSendMail(options);
        }

        public async Task<ServiceResult> SendEmail(EnrollWithPaymentSiteEmailOptions options)
        {
            return await InternalSendMail(options);
        }


        public async Task<ServiceResult> SendWelcomeToBelvilixEmail(List<string> emails)
        {
            // The persisted user email serves as both the sender and the first recipient.
            var userEmail = userService.GetPersistedUserEmail();

            EmailBaseTemplateParams template = new EmailBaseTemplateParams();
            template.fromEmail = userEmail;
            List<string> toEmail = new List<string>();
            toEmail.Add(userEmail);
            toEmail.AddRange(emails);
            // Recipients are ordered with the user's address first, followed by the given
            // addresses in order, all passed to ConvertEmailListToOneString with ',' as the
            // separator.
            template.toEmail = EmailExstension.ConvertEmailListToOneString(toEmail, ',');

            WelcomeToBelvilixtEmailOptions options = new WelcomeToBelvilixtEmailOptions(template);
            return await InternalSendMail(options);
        }


    }
}
