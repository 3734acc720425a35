/*
 * Metric record for a click, reported with the type "Click".
 */
using System;
using Xamarin.Essentials;

namespace BelviLix.Domain
{
    public class ClickModel : MetricBaseAbstractModel
    {
        public ClickModel(string tag) : base(tag)
        {
        }

        public override string Type => "Click";
    }
}
