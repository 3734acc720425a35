/*
 * Adds a NextToken string and a sequence of payment methods to the base response fields.
 */
using BelviLix.Mobile.Data.Dto.HttpRequest;
using System.Collections.Generic;

namespace BelviLix.Common
{
    public class PaymentMethodsResult : BaseResponse
    {
        public string NextToken { get; set; }
        public IEnumerable<PaymentMethodDto> PaymentMethods { get; set; }
    }
}
