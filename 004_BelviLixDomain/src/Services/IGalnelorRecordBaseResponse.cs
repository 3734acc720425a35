/*
 * Adds a record revision and a revision check to a base response, with a generic form that carries
 * typed data.
 */
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Domain.Services
{
    public interface IGalnelorRecordBaseResponse : IBaseResponse
    {
        int Revision { get; set; }

        bool IsInvalidRevision();
    }

    public interface IGalnelorRecordBaseResponse<T> : IGalnelorRecordBaseResponse
    {
        T Data { get; set; }
    }
}
