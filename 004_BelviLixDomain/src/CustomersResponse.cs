/*
 * One page of customers, with NextToken used to request the next page.
 */
using BelviLix.Domain.Models;
using BelviLix.Mobile.Data.Dto.HttpRequest;
using System.Collections.Generic;

namespace BelviLix.Domain
{
    public class CustomersResponse : BaseResponse
    {
        public string NextToken { get; set; }

        public IEnumerable<Customer> Customers { get; set; }

        /// <summary>
        /// A null or empty NextToken means this is the last page.
        /// </summary>
        public bool HasMore => !string.IsNullOrEmpty(NextToken);
    }
}
