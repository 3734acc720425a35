/*
 * Declares the header categories and the contract for building HTTP request headers, including
 * authorization headers and per-category token refresh decisions.
 */
using System.Threading.Tasks;

using BelviLix.Common;
using BelviLix.Mobile.Data.Http;

namespace BelviLix.Data
{
    public enum HttpHeaderType
    {
        /// <summary>
        /// None is zero, so a default HttpHeaderType value is None.
        /// </summary>
        None = 0,
        Customers = 1,
        KeyManagement = 2,
        MerchantService = 3,
        PaymentMethod = 4,
        PaymentRequest = 5,
        RecurringSchedules = 6,
        SendEmail = 7,
        SendSMS = 8,
        Galnelor = 9,
        Transaction = 10,
        Batch = 11
    }
    
    public interface IHttpHeadersService
    {
        Task<Headers[]> GetHeaders(HttpHeaderType headerType);
        int APIVersion{ get; }
        /// <summary>
        /// Builds authorization headers from the key, ID token and mid passed in.
        /// </summary>
        Task<Headers[]> GenerateAuthorizationHeaders(string key, string idToken, string mid);
        bool ShouldRefreshTokenForHeaderType(HttpHeaderType headerType);
    }
}
