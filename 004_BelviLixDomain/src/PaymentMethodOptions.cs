/*
 * Holds the paging, sort order and filter for a payment-method query. It also holds the software
 * name and version, copied from Data.ApplicationSettings when each instance is constructed.
 */
using BelviLix.Mobile.Data.Dto;

namespace BelviLix.Domain
{
    public class PaymentMethodOptions
    {
        public int? PageSize { get; set; }
        public string NextToken { get; set; }
        public string SortOrder { get; set; }
        public readonly string SoftwareName = Data.ApplicationSettings.SoftwareName;
        public readonly string SoftwareVersion = Data.ApplicationSettings.SoftwareVersion;
        public IPaymentMethodFilter Filters { get; set; }

        /// <summary>
        /// Defaults are no filters, no next token, a page size of 10 and the sort order
        /// "Descending". An explicit null pageSize stays null.
        /// </summary>
        public PaymentMethodOptions(IPaymentMethodFilter filters = null, string nextToken = null, int? pageSize = 10, string sortOrder = "Descending")
        {
            this.PageSize = pageSize;
            this.NextToken = nextToken;
            this.SortOrder = sortOrder;
            this.Filters = filters;
        }

    }
}
