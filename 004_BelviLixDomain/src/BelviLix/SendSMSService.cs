/*
 * Sends SMS messages by posting template-based requests to one fixed SMS endpoint. One method
 * sends a payment request to a phone number and returns a service result. The other sends a
 * payment receipt built from transaction arguments and the transaction response. Both methods
 * follow the same steps: build a PrincipalSimple query, fetch headers, fill in a template model,
 * post it through the logging HTTP service, and then pass the response to CheckResponse. A caught
 * exception in the request method is turned into its returned result, while in the receipt method
 * it is only logged.
 */
using System;
using System.Threading.Tasks;

using BelviLix.Common;
using BelviLix.Data;

using BelviLix.Domain;
using BelviLix.Domain.Args;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;

using BelviLix.Mobile.Data.Http;

using Newtonsoft.Json;

namespace BelviLix
{
    public partial class SendSMSService : ISendSMSService
    {
        private readonly IHttpLoggerService httpService;
        private readonly IPrincipalService principalService;
        private readonly ILogger logger;

        /// <summary>
        /// The full endpoint URL, built once in the constructor from two application settings
        /// joined with a slash.
        /// </summary>
        private readonly string SendSmsUrl;
        /// <summary>
        /// Template identifiers sent as TemplateName; each method uses exactly one of them.
        /// </summary>
        public const string PaymaneRequestSMSTemplateName = "a03_sendpaymentrequest_92a24e383d9f10fb";
        public const string SMSReceiptTemplateName = "a04_multipaymentmerchantreceipt_917f5966f58ff216";

        public SendSMSService(IHttpLoggerService httpService, IPrincipalService principalService, ILogger logger)
        {
            this.httpService = httpService;
            this.principalService = principalService;
            this.logger = logger;
            this.SendSmsUrl = $"{ApplicationSettings.PrimaryTxnBaseUrl}/{ApplicationSettings.SendSMSForPayment}";
        }

        public async Task<ServiceResult<SendSMSResponse>> SendPaymentRequestSMS(string phonenumber, string paymentSiteName)
        {
            // Declared outside the try block so CheckResponse can use it once the try completes.
            RestResult<SendSMSResponse> response = null;

            try
            {
                var requestQuery = new PrincipalSimple
                {
                    PhoneNumber = phonenumber,
                };

                var headers = await GetHeaders();

                var model = new SendPaymentRequestSMS()
                {
                    To = phonenumber,
                    RequestQuery = requestQuery,
                    TemplateName = PaymaneRequestSMSTemplateName,
                    Variables = new SendPaymentRequestSMSVariable[]
                    {
                        new SendPaymentRequestSMSVariable
                        {
                            PaymentSiteName = paymentSiteName,
                            SecurityKey = (await this.principalService.GetSelectedPrincipalAsync())?.Key,
                        }
                    }
                };

                // The full URL is passed as the base URL and the relative URL is null, so nothing
                // is appended.
                response = await this.httpService.PostAsync<SendSMSResponse>(this.SendSmsUrl, null, model, headers);
            }
            catch (Exception ex)
            {
                // Any failure while building or sending returns early with the result from
                // GetException, so CheckResponse is skipped.
                return await this.GetException<SendSMSResponse>(ex);
            }

            return this.CheckResponse<SendSMSResponse>(response, Methods.SendSMS);
        }

        public async Task SendPaymentSMSReceipt<ResponseModel>(IBaseTransactionArgs args, ResponseModel response)
            where ResponseModel : TransactionBase
        {
            RestResult<SendSMSResponse> smsResponse = null;

            try
            {
                var requestQuery = new PrincipalSimple
                {
                    PhoneNumber = args.BillingPhoneNumber,
                };

                var headers = await GetHeaders();

                var model = new SendSMSReceiptModel
                {
                    To = args.BillingPhoneNumber,
                    RequestQuery = requestQuery,
                    TemplateName = SMSReceiptTemplateName,
                    Variables = new Variables[]
                    {
                        new Variables
                        {
                            Card = response.MaskedCardNumber,
                            CardLast4Digits = response.MaskedCardNumber.Substring(response.MaskedCardNumber.Length - 4, 4),
                            Command = response.Command,
                            Merchantname = response.MerchName,
                            Origtype = response.OrigType,
                            OrigAuthRevisedDate = args.OrigAuthRevisedDate,
                            Refnum = response.ReferenceNumber,
                            Requestor = args.BillingPhoneNumber,
                            PaymentDate = $"{args.PaymentDate:MM/dd/yyyy}",
                            PaymentSiteName = args.PaymentSiteName,
                            TransactionId = response.ReferenceNumber,
                            XAmount = $"{response.AuthorizedAmount}",
                            XBillFirstName = args.BillingFirstName,
                            XBillLastName = args.BillingLastName,
                            XEmail = args.BillingEmail,
                            XExp = response.ExpirationDate?.ToString(),
                            XMaskedCardNumber = response.MaskedCardNumber,
                            XZip = args.BillingPostcode,
                            Xinvoice = response.Invoice,
                            XauthCode = response.AuthenticationCode
                        }
                    }
                };

                smsResponse = await this.httpService.PostAsync<SendSMSResponse>(this.SendSmsUrl, null, model, headers);
            }
            catch (Exception ex)
            {
                // A failure here is only logged together with the transaction response. Nothing is
                // returned to the caller.
                await this.LogException(ex, response);
            }

            // Runs whether or not the send succeeded. After a caught exception, smsResponse is
            // still null when it reaches this call.
            this.CheckResponse(smsResponse, Methods.SendSMS);
        }
    }
}
