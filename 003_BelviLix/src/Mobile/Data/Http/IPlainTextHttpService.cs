using System.Threading;
using System.Threading.Tasks;
using BelviLix.Common;

namespace BelviLix.Mobile.Data.Http
{
    /// <summary>
    /// The gateway's client: form-encoded posts answered with one plain-text line ("a=1&amp;b=2").
    /// A string T gets the line itself; any other T gets it parsed by OneLineHttpResponseParser.
    /// </summary>
    public interface IPlainTextHttpService
    {
        Task<RestResult<T>> PostAsync<T>(
            string url,
            string path,
            object data,
            Headers[] headers = null,
            ContentType contentType = ContentType.FormUrlEncoded,
            CancellationToken cancellationToken = default)
            where T : class;
    }
}
