/*
 * Metric record for a page visit, reported with the type "Page".
 */
using System;

namespace BelviLix.Domain
{
    public class PageVisitModel : MetricBaseAbstractModel
    {
        public PageVisitModel(string tag) : base(tag)
        {
        }

        public override string Type => "Page";
    }
}
