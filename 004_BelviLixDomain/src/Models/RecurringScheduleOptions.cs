/*
 * Holds paging, sort and filter settings for a recurring schedule query, plus software name and
 * version copied from application settings when each instance is built.
 */
using BelviLix.Data;

namespace BelviLix.Domain.Models
{
    public class RecurringScheduleOptions
    {
        public int? PageSize { get; set; }
        public string NextToken { get; set; }
        public string SortOrder { get; set; }
        public IRecurringScheduleFilter Filters { get; set; }
        public readonly string SoftwareName = ApplicationSettings.SoftwareName;
        public readonly string SoftwareVersion = ApplicationSettings.SoftwareVersion;

        /// <summary>
        /// Defaults are ten per page, descending order, no token and no filters.
        /// </summary>
        public RecurringScheduleOptions(int? pageSize = 10, string nextToken = null, string sortOrder = "Descending", IRecurringScheduleFilter filters = null)
        {
            PageSize = pageSize;
            NextToken = nextToken;
            SortOrder = sortOrder;
            Filters = filters;
        }
    }   
}
