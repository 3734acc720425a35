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
            return oneLineResponseBody.Split("&")
                                      .Select(pair =>
                                      {
                                          string[] keyValue = pair.Split('=');
                                          return new KeyValuePair<string, string>(key: keyValue[0], value: keyValue[1]);
                                      })
                                      .ToDictionary(pair => pair.Key, elementSelector: pair => pair.Value);
        }
    }
}
