/*
 * Builds the HTTP headers for API version 1 requests from the current principal and the user's
 * stored tokens. Version and software headers are added only when a principal exists. A token
 * header is then picked by header type: the access token for MerchantPortal and the refresh token
 * for MerchantPortalRefresh, each only when it is non-null.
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
	public class APIVersion1HttpHeadersService : IHttpHeadersService
	{
		private readonly IUserTokenService userTokenService;
		private readonly IPrincipalService principalService;

		public APIVersion1HttpHeadersService(IUserTokenService userTokenService, IPrincipalService principalService)
		{
			this.userTokenService = userTokenService;
			this.principalService = principalService;
		}

		public int APIVersion => 1;

		public async Task<Headers[]> GetHeadersAsync(HttpHeaderType headerType)
		{
			var principal = await principalService.GetPrincipalAsync();
			var headers = new List<Headers>();

			if(principal != null)
			{
				headers.Add(new Headers("x-belvilix-apiversion", "1"));
				headers.Add(new Headers("x-belvilix-software", principal.software));
				headers.Add(new Headers("x-belvilix-softwareversion", principal.softwareversion));
			}

			var tokens = await userTokenService.RetrieveTokensAsync();

			// With no tokens, or with any other header type, the result holds only the principal
			// headers. It is an empty array when there is also no principal.
			if(tokens != null)
			{
				var access = tokens.accessToken;
				var refresh = tokens.refreshToken;

				if(headerType == HttpHeaderType.MerchantPortal)
				{
					if(access != null)
					{
						headers.Add(new Headers("x-belvilix-accesstoken", access));
					}
                }
				else if(headerType == HttpHeaderType.MerchantPortalRefresh)
				{
					if(refresh != null)
					{
						headers.Add(new Headers("x-belvilix-refreshtoken", refresh));
					}
                }
			}

			return headers.ToArray();
		}
	}
}
