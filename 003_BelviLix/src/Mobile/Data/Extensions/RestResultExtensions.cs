using BelviLix.Common;
using BelviLix.Mobile.Data.Http;

namespace BelviLix.Mobile.Data.Extensions
{
    public static class RestResultExtensions
    {
        /// <summary>
        /// Parses a gateway one-line answer into its common fields.
        /// </summary>
        public static RestResult<Dto.BaseDto> Parse(this string oneLine)
        {
            return OneLineHttpResponseParser.Parse(oneLine);
        }

        /// <summary>
        /// Parses a gateway one-line answer ("a=1&amp;b=2") into T.
        /// </summary>
        public static RestResult<T> Parse<T>(this string oneLine)
        {
            return OneLineHttpResponseParser.Parse<T>(oneLine);
        }
    }
}
