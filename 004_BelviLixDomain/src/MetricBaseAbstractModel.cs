/*
 * Base for metric records: it captures a formatted timestamp at construction, plus a tag and a
 * merchant id that MetricsService assigns before sending.
 */
using System;
using Xamarin.Essentials;

namespace BelviLix.Domain
{
    public abstract partial class MetricBaseAbstractModel
    {
        public string DateTime { set; private get; }
        public string Tag { get; }
        public string MID { set; private get; }

        public abstract string Type { get; }

        public MetricBaseAbstractModel(string tag)
        {
            DateTime = FormattedCurrentDateTime;
            Tag = tag;
        }
    }
}
