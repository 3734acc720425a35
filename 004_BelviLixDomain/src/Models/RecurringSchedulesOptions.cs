/*
 * Holds paging, sort and filter settings for a recurring-schedule query. Values enter through the
 * constructor or write-only properties and are kept in private fields that have no getters in this
 * class.
 */
using BelviLix.Common;
using System.Linq.Expressions;

namespace BelviLix.Domain.Models
{
    public class RecurringSchedulesOptions
    {
        public readonly string SoftwareName;
        public readonly string SoftwareVersion;

        public int? PageSize { set => pageSize = value; }
        int? pageSize;

        public string NextToken { set => nextToken = value; }
        string? nextToken;

        public string SortOrder { set => sortOrder = value; }
        string sortOrder;

        public IRecurringScheduleFilter Filters { set => _filters = value; }
        IRecurringScheduleFilter _filters;

        /// <summary>
        /// Defaults apply only when an argument is omitted; an explicit null for pageSize or
        /// sortOrder stores null, not 10 or "Descending".
        /// </summary>
        public RecurringSchedulesOptions(
            int? pageSize = 10,
            string? nextToken = null,
            string? sortOrder = "Descending",
            IRecurringScheduleFilter? filters = null
        )
        {
            this.pageSize = pageSize;
            this.nextToken = nextToken;
            this.sortOrder = sortOrder;
            _filters = filters;
        }
    }
}
