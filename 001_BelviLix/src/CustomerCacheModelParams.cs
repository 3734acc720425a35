/*
 * Wraps the CustomerOptions passed to the customer service; the private setter fixes them at
 * construction.
 */
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Models;

namespace BelviLix
{
    public class CustomerCacheModelParams
    {
        private CustomerOptions customerOptions;
        public CustomerOptions CustomerOptions
        {
            get => customerOptions;
            private set => customerOptions = value;
        }

        public CustomerCacheModelParams(CustomerOptions customerOptions) : base()
        {
            CustomerOptions = customerOptions;
        }
    }
}
