/*
 * Holds paging, sorting and filter settings for a payment-methods query, defaulting to ten items,
 * "Descending" order and no filter or next token. Outside code can set these properties but not
 * read them.
 */
using BelviLix.Common;

namespace BelviLix.Domain;

public class PaymentMethodsOptions
{
    public readonly string SoftwareName;
    public readonly string SoftwareVersion;
    public int? PageSize { set; private get; }
    public string? NextToken { set; private get; }
    public string? SortOrder { set; private get; }
    public IPaymentMethodFilter? Filters { set; private get; }
    
    public PaymentMethodsOptions(IPaymentMethodFilter? filters = null,
        string? nextToken = null,
        int? pageSize = 10,
        string? sortOrder = "Descending")
    {
        Filters = filters;
        NextToken = nextToken;
        PageSize = pageSize;
        SortOrder = sortOrder;
    }
}
