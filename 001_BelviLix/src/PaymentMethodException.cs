/*
 * Exception that carries a CreatePaymentMethodResponse, so a catch block can read the response it
 * was built from.
 */
using System;
using BelviLix.Domain;

namespace BelviLix
{
    public class PaymentMethodException : Exception
    {
        public CreatePaymentMethodResponse CreatePaymentMethodResponse { get; set; }

        /// <summary>
        /// Passes no message to the base Exception, so Message holds the default text.
        /// </summary>
        public PaymentMethodException(CreatePaymentMethodResponse createPaymentMethodResponse)
        {
            CreatePaymentMethodResponse = createPaymentMethodResponse;
        }
    }
}
