namespace BelviLix.Domain
{
    public abstract partial class MetricBaseAbstractModel
    {
        /// <summary>
        /// The moment a metric is taken, in UTC, as ISO 8601 text.
        /// </summary>
        protected static string FormattedCurrentDateTime => System.DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
    }
}
