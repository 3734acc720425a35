/*
 * Contract for a metrics buffer file: it saves single events, reads the buffered events back as
 * strings, and clears the file.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BelviLix.Domain
{
    public interface IMetricsStorage
    {
        Task SaveEvent(MetricBaseAbstractModel model);

        Task<List<string>> GetEventsFromMetricsBufferFileAsync();

        Task ClearMetricsBufferFileAsync();

        // What MetricsService asks before it pushes the buffer.
        Task<bool> CheckBufferExistsAsync();
        /// <summary>
        /// The number of logs currently held in the buffer.
        /// </summary>
        Task<int> GetLogsCountInBufferAsync();
    }
}
