/*
 * Fetches the payment-site forms for the selected principal and converts each DTO to a
 * PaymentSiteForm. Headers carry the user's id token plus the software name as origin and referer,
 * and the body carries the selected principal's key. An unauthorized reply triggers a token
 * refresh, after which the whole method runs again. Connectivity failures and refresh failures are
 * thrown; any other failure returns null.
 */
using BelviLix.Data;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Data;
using BelviLix.Mobile.Data.Http;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace BelviLix.Domain
{
    public class PaymentRequestService : IPaymentRequestService
    {
        private IHttpService httpService;
        private IPrincipalService principalService;
        private IAuthenticationService authenticationService;
        private readonly string SoftwareName = ApplicationSettings.SoftwareName;
        /// <summary>
        /// No separator is added, so the configured endpoint must already end with one for this
        /// path to join correctly.
        /// </summary>
        private readonly string DescribeUserFormUrl = ApplicationSettings.PaymentSiteApiEndpoint + "DescribeUserForms";

        public PaymentRequestService(
            IHttpService httpService,
            IPrincipalService principalService,
            IAuthenticationService authenticationService)
        {
            this.httpService = httpService;
            this.principalService = principalService;
            this.authenticationService = authenticationService;
        }

        private async Task<Headers[]> GetHeaders()
        {
            var userTokens = await authenticationService.GetUserTokensAsync();
            // IdToken is read null-conditionally, so missing tokens give a null Authorization
            // value here rather than an exception.
            var headers = new Headers[] { new Headers("Authorization", userTokens?.IdToken),
                                          new Headers("origin", SoftwareName),
                                          new Headers("referer", SoftwareName)};
            return headers;
        }


        public async Task<IEnumerable<PaymentSiteForm>> GetPaymentRequestForms()
        {
            var headers = await GetHeaders();
            // The selected principal's key goes into the request body, not a header.
            var loadedKeyFromSettings = await principalService.GetSelectedPrincipalAsync();
            var options = new PaymentRequestOptions(loadedKeyFromSettings.Key);
            var response = await httpService.PostAsync<IEnumerable<PaymentSiteFormDto>>(DescribeUserFormUrl, null, options, headers);
            if (response.IsSuccessful)
            {
                var forms = new List<PaymentSiteForm>();
                foreach (var form in response.Data)
                {
                    forms.Add(PaymentSiteForm.MapFromDto(form));
                }
                return forms;
            }
            else if (response.IsNoInternetException())
            {
                // Connectivity failures reach the caller as the original exception, not as a
                // result object.
                throw response.Exception;
            }
            else if (response.Exception?.Message == "Unhandled status code - Unauthorized")
            {
                var refreshTokenResponse = await authenticationService.RefreshTokens();
                if (refreshTokenResponse.IsSuccess)
                {
                    // The recursive call runs GetHeaders again, so the refreshed id token is the
                    // one sent.
                    return await GetPaymentRequestForms();
                }
                else
                {
                    // An expired refresh token is rethrown unchanged so callers can tell it apart;
                    // any other refresh failure becomes a generic exception.
                    if (refreshTokenResponse?.ErrorMessage?.Error is RefreshTokenIsExpiredException refreshTokenIsExpiredException)
                    {
                        throw refreshTokenIsExpiredException;
                    }
                    else
                    {
                        throw new Exception("Something go wrong with refreshing token");
                    }
                }
            }
            else
            {
                // Other failures return null rather than an empty collection, so callers must
                // check for null.
                return null;
            }
        }
    }
}
