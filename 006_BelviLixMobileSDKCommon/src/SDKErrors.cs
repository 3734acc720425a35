/*
 * Packs an exception chain into one Exception whose message is the JSON of nested ExceptionLog
 * objects, one per exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace BelviLix.Mobile.SDK.Common
{
	public static partial class SDKErrors
	{
		public static Exception GenerateSdkException(Exception ex)
		{
			var exceptions = FlattenExceptions(ex);
			var count = exceptions.Count();

			BelviLix.Common.ExceptionLog sdkEx = null;

			// Goes innermost first so each new log wraps the last: for A with inner B, B's log is
			// built, then A's log holds it as InnerException.
			for (int i = count - 1; i >= 0; --i)
			{
				var e = exceptions.ElementAt(i);
				if (sdkEx == null)
					sdkEx = new BelviLix.Common.ExceptionLog { Message = e.Message, Trace = e.StackTrace };
				else
					sdkEx = new BelviLix.Common.ExceptionLog { Message = e.Message, Trace = e.StackTrace, InnerException = sdkEx };
			}

			var sdkExeString = JsonConvert.SerializeObject(sdkEx);
			return new Exception(sdkExeString);
		}

		static IEnumerable<Exception> FlattenExceptions(Exception initial)
		{
			if (initial == null)
				yield break;

			var innerException = initial;

			do
			{
				yield return innerException;
				innerException = innerException.InnerException;
			} while (innerException != null);
		}
	}
}
