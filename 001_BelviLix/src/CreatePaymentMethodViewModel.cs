/*
 * Fills in the creation case of the abstract payment method view model by handing a new payment
 * method and the current customer's id to the payment method service.
 */
using System;
using System.Threading.Tasks;
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Args;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using BelviLix.Modules.Home;

namespace BelviLix
{
    public partial class CreatePaymentMethodViewModel : AbstractCUPaymentMethodViewModel
    {
        public override bool IsNew => true;
        public override Task<ServiceResult<CreatePaymentMethodResponse>> OnCreateAsync(PaymentMethod paymentMethod)
        {
            // A customer without an id throws here, before any service call is made.
            if (customer.Id.HasValue == false)
                throw new Exception("CustomerId is null");

            // The service task is returned unawaited, so callers awaiting it see its result or
            // failure directly.
            return this.paymentMethodService.CreateNonVaultOrAddAsync(new Domain.Args.CreatePaymentMethodArgs()
            {
                CustomerId = customer.Id.Value,
                PaymentMethod = paymentMethod
            });
        }
    }
}
