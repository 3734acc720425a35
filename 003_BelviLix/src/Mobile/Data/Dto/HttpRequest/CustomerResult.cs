/*
 * A batch of customers and a NextToken string, alongside BaseResponse's result and error fields.
 */
using BelviLix.Mobile.Data.Dto;
using System.Collections.Generic;

namespace BelviLix.Mobile.Data.Dto.HttpRequest
{
    public class CustomerResult: BaseResponse
    {
        public IEnumerable<CustomerDto> Customers { get; set; }

        public string NextToken { get; set; }

    }
}
