/*
 * An attribute that holds one string tag, fixed when it is applied.
 */
using System;

namespace BelviLix.Domain
{
    public class MetricsAttribute : Attribute
    {
        public MetricsAttribute(string tag)
        {
            this.Tag = tag;
        }

        public string Tag { get; }
    }
}
