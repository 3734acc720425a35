/*
 * Holds the values for an SMS receipt template: amount, dba, payment action and direction, payment
 * method and type, the payment type's last four and a reference number. Each is a string kept in a
 * private field behind a set-only property, and the class has no other behavior.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace BelviLix.Domain.Models
{
    public class SendSMSReceiptTemplate
    {
        string amount;
        string dba;
        string paymentAction;
        string paymentDirection;
        string paymentMethod;
        string paymentType;
        string paymentTypeLastFour;
        string referenceNumber;

        /// <summary>
        /// Amount is kept as text, so the caller chooses its number format before setting it.
        /// </summary>
        public string Amount { [MethodImpl(MethodImplOptions.NoInlining)]set { amount = value; } }
        public string Dba { [MethodImpl(MethodImplOptions.NoInlining)]set { dba = value; } }
        public string PaymentAction { [MethodImpl(MethodImplOptions.NoInlining)]set { paymentAction = value; } }
        public string PaymentDirection { [MethodImpl(MethodImplOptions.NoInlining)]set { paymentDirection = value; } }
        public string PaymentMethod { [MethodImpl(MethodImplOptions.NoInlining)]set { paymentMethod = value; } }
        public string PaymentType { [MethodImpl(MethodImplOptions.NoInlining)]set { paymentType = value; } }
        public string PaymentTypeLastFour { [MethodImpl(MethodImplOptions.NoInlining)]set { paymentTypeLastFour = value; } }
        public string ReferenceNumber { [MethodImpl(MethodImplOptions.NoInlining)]set { referenceNumber = value; } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SendSMSReceiptTemplate() { }

    }
}
