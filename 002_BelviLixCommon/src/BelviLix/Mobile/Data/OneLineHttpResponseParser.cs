/*
 * Turns a one-line response body such as "a=1&b=2" into a dictionary of keys and values. Pairs are
 * split on '&' and then on '=', with no decoding or trimming.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace BelviLix.Mobile.Data
{
    public static class OneLineHttpResponseParser
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void log(string message)
        {
        }

        public static Dictionary<string, string> ParseResponse(string oneLineResponseBody)
        {
            // Empty pieces are dropped, so "a=1&&b" gives two pairs. A null body throws
            // NullReferenceException.
            return oneLineResponseBody.Split("&", System.StringSplitOptions.RemoveEmptyEntries)
                                      .Select(pair =>
                                      {
                                          // Splits on every '=', so "k=x=y" keeps only "x". A
                                          // piece with no '=' such as "b" maps to an empty string.
                                          string[] keyValue = pair.Split('=');
                                          return new KeyValuePair<string, string>(key: keyValue[0], value: keyValue.Length > 1 ? keyValue[1] : string.Empty);
                                      })
                                      .GroupBy(pair => pair.Key)
                                      .ToDictionary(group => group.Key, elementSelector: group => group.Last().Value);
        }
    }
}
