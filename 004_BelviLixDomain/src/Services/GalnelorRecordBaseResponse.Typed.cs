/*
 * Adds a typed, settable Data payload to the record response base, alongside its result, RefNum,
 * error and revision.
 */
namespace BelviLix.Domain.Services
{
    public class GalnelorRecordBaseResponse<T> : GalnelorRecordBaseResponse, IGalnelorRecordBaseResponse<T>, IGalnelorRecordBaseResponse, Mobile.Data.Dto.HttpRequest.IBaseResponse
    {
        public GalnelorRecordBaseResponse(string result, string refNum, string error, int revision, T data) : base(result, refNum, error, revision)
        {
            Data = data;
        }

        /// <summary>
        /// This is the default-response path: it uses the fixed result "S", an empty RefNum and
        /// error, and revision 0.
        /// </summary>
        internal GalnelorRecordBaseResponse(T data) : base("S", string.Empty, string.Empty, 0)
        {
            Data = data;
        }

        public T Data { get; set; }
    }
}
