/*
 * Bundles paging, sort order and an optional customer filter for a customer listing, together with
 * the software name and version read from ApplicationSettings when each instance is created.
 */
using BelviLix.Data;

namespace BelviLix.Domain.Models
{
    public class CustomerOptions
    {
        public int PageSize { get; set; }
        public string NextToken { get; set; }
        public string SortOrder { get; set; }

        public ICustomerFilter Filters { get; set; }
        public readonly string SoftwareName = ApplicationSettings.SoftwareName;
        public readonly string SoftwareVersion = ApplicationSettings.SoftwareVersion;

        /// <summary>
        /// With no arguments this gives the first page (no next token) of ten entries, sorted
        /// "Descending", with no filter.
        /// </summary>
        public CustomerOptions(ICustomerFilter filters = null, string nextToken = null, int pageSize = 10, string sortOrder = "Descending")
        {
            PageSize = pageSize;
            NextToken = nextToken;
            SortOrder = sortOrder;
            Filters = filters;
        }
    }
}
