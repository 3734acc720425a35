using Newtonsoft.Json;

namespace BelviLix.Domain
{
    /// <summary>
    /// The outcome of the action a metric wraps, and the metric as the log lines MetricsStorage
    /// buffers and IHttpLoggerService.LogMetrics sends (one JSON object per line).
    /// </summary>
    public abstract partial class MetricBaseAbstractModel
    {
        private bool? succeeded;

        public void MarkAsSucceed() => succeeded = true;

        public void MarkAsFailed() => succeeded = false;

        public string[] ToLogArray() => new[] { JsonConvert.SerializeObject(new { DateTime, Tag, MID, Type, Succeeded = succeeded }) };
    }
}
