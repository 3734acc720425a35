/*
 * Declares an async send of a payment-request SMS to one phone number for a named payment site,
 * plus message texts for a missing or invalid [To] number.
 */
using System.Threading.Tasks;
using BelviLix.Domain;
using BelviLix.Domain.Models;

namespace BelviLix
{
    public interface ISendSMSService
    {
        Task<ServiceResult<SendSMSResponse>> SendPaymentRequestSMS(string phonenumber, string paymentSiteName);
    }

    /// <summary>
    /// Internal, so these texts are visible only inside this assembly.
    /// </summary>
    internal static class SendSMSResponseMessage
    {
        public const string PhoneNumberIsRequired = "[To] is required";
        public const string InvalidPhoneNumber = "[To] is not a valid phone number";
    }
}
