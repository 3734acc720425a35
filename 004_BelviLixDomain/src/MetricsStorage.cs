/*
 * Appends the log lines of a metric to a local buffer file, which works as a retry queue for
 * metrics that could not be sent.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BelviLix.Common;

namespace BelviLix.Domain
{
    public partial class MetricsStorage : IMetricsStorage
    {
        private string MetricsBufferFilePath;

        private ILogger logger;

        public MetricsStorage(ILogger logger)
        {
            this.logger = logger;
        }

        /// <summary>
        /// Nothing special, just add this Metric into the buffer file
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public async Task SaveEvent(MetricBaseAbstractModel model)
        {
            try
            {
                var logsArray = model.ToLogArray();

                // All lines are gathered into one byte list first, so the file gets a single write
                // per metric; each line ends with the platform newline, so each log entry sits on
                // its own line.
                var fileStorageData = new List<byte>();

                foreach (var logText in logsArray)
                {
                    var text = logText + System.Environment.NewLine;
                    var data = text.GetBytes();

                    fileStorageData.AddRange(data);
                }

                // The using block disposes the stream after the flush; any failure here or while
                // building the bytes is logged and not rethrown.
                using (var stream = OpenBufferFile())
                {
                    await stream.WriteAsync(fileStorageData.ToArray(), 0, fileStorageData.Count);
                    await stream.FlushAsync();
                }
            }
            catch (Exception ex)
            {
                //NOTE: Does not matter
                logger.LogError("Metrics -> Save to Local Error -> " + ex);
            }
        }
    }
}
