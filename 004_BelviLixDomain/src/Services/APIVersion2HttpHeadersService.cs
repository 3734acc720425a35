/*
 * Builds HTTP headers for API version 2 requests from the user's stored tokens and the current
 * principal. Tokens are fetched first. When none come back, the method returns null rather than an
 * empty array, so callers must handle a null result.
 */
using BelviLix.Common;
using BelviLix.Data;
using BelviLix.Mobile.Data;
using BelviLix.Mobile.Data.Http;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BelviLix.Domain.Services
{
    public class APIVersion2HttpHeadersService : IHttpHeadersService
    {
        private readonly IUserTokenService userTokenService;
        private readonly IPrincipalService principalService;

        public APIVersion2HttpHeadersService(IUserTokenService userTokenService, IPrincipalService principalService)
        {
            this.userTokenService = userTokenService;
            this.principalService = principalService;
        }

        public int APIVersion => 2;


        public async Task<Headers[]> GetHeadersAsync(HttpHeaderType headerType)
		{
			var userTokens = await userTokenService.RetrieveTokensAsync();

			if(userTokens != null)
			{
				var access = userTokens.accessToken;
				var refresh = userTokens.refreshToken;
				var scrtAppKey = userTokens.scrtAppKey;

				var principal = await principalService.GetPrincipalAsync();
				var headers = new List<Headers>();

				if(principal != null)
				{
					headers.Add(new Headers("x-belvilix-apiversion", "2"));
					headers.Add(new Headers("x-belvilix-software", principal.software));
					headers.Add(new Headers("x-belvilix-softwareversion", principal.softwareversion));
					// The scrtAppKey header is sent only when a principal exists, together with
					// the version and software headers.
					headers.Add(new Headers("x-belvilix-ViaScrtAppKey", scrtAppKey));
				}


				// The access token goes with MerchantPortal and the refresh token with
				// MerchantPortalRefresh, each only when non-null. Any other header type adds no
				// token header.
				if (headerType == HttpHeaderType.MerchantPortal)
				{
					if (access != null)
					{
						headers.Add(new Headers("x-belvilix-accesstoken", access));
					}
				}
				else if (headerType == HttpHeaderType.MerchantPortalRefresh)
				{
					if (refresh != null)
					{
						headers.Add(new Headers("x-belvilix-refreshtoken", refresh));
					}
				}

				return headers.ToArray();
			}

			return null;
		}
	}
}
