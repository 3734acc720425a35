/*
 * Decides whether a deep-link URI asks for the foreground event: the host must be "control" and
 * the event query parameter must match a fixed key. Query pairs are split by hand into a
 * case-insensitive dictionary, and the result keeps the full absolute URI whether it succeeds or
 * fails.
 */
using BelviLix.Common;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BelviLix.Mobile.Common.SDK
{
	public static class DeepLinkFastParser
	{
		public static async Task<DeepLinkFastParseResult> ParseApp(Uri uri)
		{
			var QueryParams = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

			bool IsValidHost = uri.Host.Equals("control", StringComparison.OrdinalIgnoreCase);


			// Parse query parameters manually
			var parts = uri.Query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries);
			foreach (var item in parts)
			{
				// Splitting into at most two pieces keeps any later '=' inside the value; a pair
				// with no '=' is stored with an empty value, and a repeated key overwrites the
				// earlier one.
				var kv = item.Split(new[] { '=' }, 2);
				if (kv.Length == 2)
				{
					QueryParams[kv[0]] = Uri.UnescapeDataString(kv[1]);
				}
				else
				{
					QueryParams[kv[0]] = "";
				}
			}
			bool IsValidEvent = QueryParams.TryGetValue(DeeplinkKeys.newTransEvent, out string? Event)
				&& Event.EqualsIgnoreCaseAndEmpty(DeeplinkKeys.AppsNeedForegroundEvent);

			var res = (IsValidHost && IsValidEvent) ? DeepLinkFastParseResult.CreateOnSuccess() : DeepLinkFastParseResult.CreateOnFail();

			res.ActionString = uri.AbsoluteUri;

			return res;
		}
	}
}
