/*
 * Offers the current terms key to accept and refreshes tokens on demand, announcing each refresh
 * through AuthResponseRetrieved.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BelviLix.Mobile.Data;
using Newtonsoft.Json;

namespace BelviLix.Domain.Services
{
    public partial class AuthenticationService
    {
        /// <summary>
        /// Raised after every GetAsync refresh, successful or not.
        /// </summary>
        public event EventHandler AuthResponseRetrieved;

        /// <summary>
        /// The current terms version (TermsAndConditionsDto.CurrentKey) is the one to accept.
        /// </summary>
        public Task<ServiceResult<List<string>>> RetrieveTermsAndConditions()
            => Task.FromResult(ServiceResult<List<string>>.Success(new List<string> { JsonConvert.SerializeObject(new { SPA = TermsAndConditionsDto.CurrentKey }) }));

        public async Task<bool> GetAsync()
        {
            var refreshed = await RefreshTokens();
            // Runs only after the refresh is awaited, so handlers see its outcome; the result is
            // returned after they finish.
            AuthResponseRetrieved?.Invoke(this, EventArgs.Empty);
            return refreshed.IsSuccess;
        }
    }
}
