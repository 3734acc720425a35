/*
 * Maps SDK request arguments onto transaction-service input models and awaits the matching service
 * call, returning its ServiceResult unchanged. Three private async methods switch on CommandType.
 * Token and card-number arguments support Sale, Auth, Void and ForcedCredit, while
 * reference-number arguments support Capture, Check and Refund. Any other command logs an error
 * and throws ArgumentOutOfRangeException before the service is called. Sale, Auth, Capture and
 * Refund wrap the call in a try/catch that logs and rethrows, and Void, ForcedCredit and Check let
 * exceptions pass unlogged.
 */
using BelviLix.Common;
using BelviLix.Domain.Models;
using System;
using System.Diagnostics.Tracing;
using System.Threading.Tasks;
using BelviLix.Mobile.Data;
using CommunityToolkit.Maui.Core;
using BelviLix.Mobile.Domain;
using BelviLix.Domain.Services;

namespace BelviLix.Mobile.Common.SDK
{
    public class IExternalSDKDirectRequestHandler
    {
    }

    /// <summary>
    /// Handler for all SDK Http Requests
    /// </summary>
    public class SDKDirectRequestHandler : ISDKDirectRequestHandler
    {
        /// <summary>
        /// Non-null after construction, so every case below calls it without a check.
        /// </summary>
        private BelviLix.Domain.Services.ITransactionService Service { get; }
        /// <summary>
        /// Also guaranteed non-null by the constructor; the catch blocks and default branches rely
        /// on that when they write errors.
        /// </summary>
        private BelviLix.Common.ILogger Logger { get; }
        /// <summary>
        /// Stored exactly as passed, with no null check, unlike the other two dependencies.
        /// </summary>
        public ISDKBaseRequest Request { get; }

        /// <summary>
        /// Throws ArgumentNullException naming the parameter when the service or logger is null;
        /// the request is the only argument allowed to be null. Being private, it can only be
        /// called from inside this class.
        /// </summary>
        private SDKDirectRequestHandler(BelviLix.Domain.Services.ITransactionService transactionService, ISDKBaseRequest request, BelviLix.Common.ILogger logger)
        {
            Service = transactionService ?? throw new ArgumentNullException(nameof(transactionService));
            Request = request ;
            Logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// commandType alone picks the service call, and for Sale, Auth and ForcedCredit the same
        /// value is written into the model's Command field. A null tokenArgs throws while the model
        /// is built. Under Sale or Auth that happens inside the try, so it is logged before it
        /// escapes.
        /// </summary>
        private async Task<ServiceResult<TransactionBase>> CreateTransactionUsingTokenTransaction(ITokenTransactionArgs tokenArgs, CommandType commandType)
        {
            switch (commandType)
            {
                case CommandType.Sale:
                    {
                        try
                        {
                            // Copies token, amount, order number, CVV, AVS, invoice, memo, notify
                            // and address fields, but not Cashback, RecurringPaymentType or
                            // Expiration. CvvStatus true becomes CVVStatus.Present and false
                            // becomes CVVStatus.NotPresent. The Cvv string is copied regardless of
                            // that flag.
                            var resultSale = await Service.Sale(new TokenCardInputModel
                            {
                                Amount = tokenArgs.Amount ,
                                Command = CommandType.Sale,
                                COrderNum = tokenArgs.COrderNum,
                                COrderNumMode = tokenArgs.COrderNumMode,
                                CVV = tokenArgs.Cvv,
                                AllowDuplicates = tokenArgs.AllowDuplicates,
                                AllowPartialAuth = tokenArgs.AllowPartialAuth,
                                CVVStatus = tokenArgs.CvvStatus ? Domain.Models.CVVStatus.Present : Domain.Models.CVVStatus.NotPresent,
                                IgnoreAVS = tokenArgs.IgnoreAVS,
                                IgnoreCVV = tokenArgs.IgnoreCVV,
                                InvNum = tokenArgs.InvoiceNumber,
                                Memo = tokenArgs.Memo,
                                Notify = tokenArgs.Notify,
                                StreetAddress = tokenArgs.StreetAddress,
                                Zip = tokenArgs.Zip,
                                Token = tokenArgs.Token
                            }, (x) =>
                            {
                                ///we dont have callback since we are not loading simulated services.
                                return null;
                            }, false);
                            // The result is handed back as the service built it; success or
                            // failure inside it is not inspected here.
                            return resultSale;
                        }
                        catch (Exception ex)
                    {
                        // Logs only ex.Message. The bare throw then rethrows the same exception
                        // with its original stack trace, so the caller still sees the service's
                        // failure.
                        Logger.LogError($"{nameof(SDKDirectRequestHandler)}->{nameof(CreateTransactionUsingTokenTransaction)}: message: Sale exception: {ex.Message}");
                        throw;
                    }
                }

                // Auth differs from Sale only in also copying Cashback and RecurringPaymentType;
                // like Sale it leaves Expiration unset.
                case CommandType.Auth:
                    try
                    {
                        var resultAuth = await Service.Auth(new TokenCardInputModel
                        {
                            Amount = tokenArgs.Amount,
                            Command = CommandType.Auth,
                            Cashback = tokenArgs.Cashback,
                            COrderNum = tokenArgs.COrderNum,
                            COrderNumMode = tokenArgs.COrderNumMode,
                            CVV = tokenArgs.Cvv,
                            AllowDuplicates = tokenArgs.AllowDuplicates,
                            AllowPartialAuth = tokenArgs.AllowPartialAuth,
                            RecurringPaymentType = tokenArgs.RecurringPaymentType,
                            CVVStatus = tokenArgs.CvvStatus ? Domain.Models.CVVStatus.Present : Domain.Models.CVVStatus.NotPresent,
                            IgnoreAVS = tokenArgs.IgnoreAVS,
                            IgnoreCVV = tokenArgs.IgnoreCVV,
                            InvNum = tokenArgs.InvoiceNumber,
                            Memo = tokenArgs.Memo,
                            Notify = tokenArgs.Notify,
                            StreetAddress = tokenArgs.StreetAddress,
                            Zip = tokenArgs.Zip,
                            Token = tokenArgs.Token
                        },
                        (x) =>
                        {
                            ///we dont have callback since we are not loading simulated services.
                            return null; 
                        }, false);
                        return resultAuth;
                    }
                    catch (Exception ex)
                    {
                        // Same log-then-rethrow as Sale, with the operation labelled Authorize in
                        // the message.
                        Logger.LogError($"{nameof(SDKDirectRequestHandler)}->{nameof(CreateTransactionUsingTokenTransaction)}: message: Authorize exception: {ex.Message}");
                        throw;
                    }

                // Void sends only order number, mode and RefNum, with IgnoreDeviceStatus true.
                // Here the model is passed alone, with no callback or trailing flag, and without a
                // try/catch, so a failure propagates with no log line.
                case CommandType.Void:
                    {
                        var resultVoid = await Service.Void(new VoidInputModel
                        {
                            COrderNum = tokenArgs.COrderNum,
                            COrderNumMode = tokenArgs.COrderNumMode,
                            RefNum = tokenArgs.RefNum,
                            IgnoreDeviceStatus = true,
                        });
                        return resultVoid;
                    }

                // ForcedCredit copies Expiration, which Sale and Auth here do not, and sets
                // neither Zip nor Cashback. With no try/catch, service exceptions reach the caller
                // unlogged.
                case CommandType.ForcedCredit:
                    {
                        var resultForcedCredit = await Service.ForcedCredit(new TokenCardInputModel
                        {
                            Amount = tokenArgs.Amount,
                            Command = CommandType.ForcedCredit,
                            COrderNum = tokenArgs.COrderNum,
                            COrderNumMode = tokenArgs.COrderNumMode,
                            CVV = tokenArgs.Cvv,
                            AllowDuplicates = tokenArgs.AllowDuplicates,
                            AllowPartialAuth = tokenArgs.AllowPartialAuth,
                            CVVStatus = tokenArgs.CvvStatus ? Domain.Models.CVVStatus.Present : Domain.Models.CVVStatus.NotPresent,
                            Expiration = tokenArgs.Expiration,
                            IgnoreAVS = tokenArgs.IgnoreAVS,
                            IgnoreCVV = tokenArgs.IgnoreCVV,
                            InvNum = tokenArgs.InvoiceNumber,
                            Memo = tokenArgs.Memo,
                            Notify = tokenArgs.Notify,
                            StreetAddress = tokenArgs.StreetAddress,
                            Token = tokenArgs.Token
                        } , state =>
                        {
                            ///we dont have callback since we are not loading simulated services.
                            return null;
                        }, false);

                        return resultForcedCredit;
                    }
                default:
                    {
                        // Any other command, for example Capture or Refund, is rejected here: it
                        // is logged, then thrown, and nothing is sent to the service.
                        Logger.LogError($"{nameof(SDKDirectRequestHandler)}->{nameof(CreateTransactionUsingTokenTransaction)}: message: Invalid command: {commandType} encountered for writing.");

                        throw new ArgumentOutOfRangeException($"Invalid command: {commandType} encountered for writing.");
                    }
            }
        }

        /// <summary>
        /// Same four commands as the token method, but Sale, Auth and ForcedCredit build a
        /// ManualCardInputModel. Void also passes a callback and false like the other calls. Only
        /// Sale and Auth log before rethrowing.
        /// </summary>
        private async Task<ServiceResult<TransactionBase>> CreateTransactionUsingCardNumber(ICardNumberTransactionArgs cardNumArgs, CommandType commandType)
        {
            switch (commandType)
            {
                case CommandType.Sale:
                    {
                        try
                        {
                            // Unlike the token Sale, this copies Expiration as well; Cashback and
                            // RecurringPaymentType stay unset.
                            var resultSale = await Service.Sale(new ManualCardInputModel
                            {
                                Amount = cardNumArgs.Amount,
                                Command = CommandType.Sale,
                                COrderNum = cardNumArgs.COrderNum,
                                COrderNumMode = cardNumArgs.COrderNumMode,
                                CVV = cardNumArgs.Cvv,
                                AllowDuplicates = cardNumArgs.AllowDuplicates,
                                AllowPartialAuth = cardNumArgs.AllowPartialAuth,
                                CVVStatus = cardNumArgs.CvvStatus ? Domain.Models.CVVStatus.Present : Domain.Models.CVVStatus.NotPresent,
                                Expiration = cardNumArgs.Expiration,
                                IgnoreAVS = cardNumArgs.IgnoreAVS,
                                IgnoreCVV = cardNumArgs.IgnoreCVV,
                                InvNum = cardNumArgs.InvoiceNumber,
                                Memo = cardNumArgs.Memo,
                                Notify = cardNumArgs.Notify,
                                StreetAddress = cardNumArgs.StreetAddress,
                                Zip = cardNumArgs.Zip,
                                Token = cardNumArgs.Token
                            }, (x) =>
                            {
                                ///we dont have callback since we are not loading simulated services.
                                return null;
                            }, false);
                            return resultSale;
                        }
                        catch (Exception ex)
                    {
                        // The message names this method, so the log separates card-number failures
                        // from token ones that use the same Sale wording.
                        Logger.LogError($"{nameof(SDKDirectRequestHandler)}->{nameof(CreateTransactionUsingCardNumber)}: message: Sale exception: {ex.Message}");
                        throw;
                    }
                }

                case CommandType.Auth:
                    {
                        try
                        {
                            // Adds RecurringPaymentType and sets IsSimulatedTransaction to false
                            // explicitly; unlike the token Auth, it copies no Cashback.
                            var resultAuth = await Service.Auth(new ManualCardInputModel
                            {
                                Amount = cardNumArgs.Amount,
                                Command = CommandType.Auth,
                                COrderNum = cardNumArgs.COrderNum,
                                COrderNumMode = cardNumArgs.COrderNumMode,
                                CVV = cardNumArgs.Cvv,
                                AllowDuplicates = cardNumArgs.AllowDuplicates,
                                AllowPartialAuth = cardNumArgs.AllowPartialAuth,
                                RecurringPaymentType = cardNumArgs.RecurringPaymentType,
                                CVVStatus = cardNumArgs.CvvStatus ? Domain.Models.CVVStatus.Present : Domain.Models.CVVStatus.NotPresent,
                                Expiration = cardNumArgs.Expiration,
                                IgnoreAVS = cardNumArgs.IgnoreAVS,
                                IgnoreCVV = cardNumArgs.IgnoreCVV,
                                InvNum = cardNumArgs.InvoiceNumber,
                                Memo = cardNumArgs.Memo,
                                Notify = cardNumArgs.Notify,
                                StreetAddress = cardNumArgs.StreetAddress,
                                Zip = cardNumArgs.Zip,
                                IsSimulatedTransaction = false,
                                Token = cardNumArgs.Token,
                            }, (x) =>
                            {
                                    ///we dont have callback since we are not loading simulated services.
                                    return null;
                            }, false);
                            return resultAuth;
                        }
                        catch (Exception ex)
                    {
                        Logger.LogError($"{nameof(SDKDirectRequestHandler)}->{nameof(CreateTransactionUsingCardNumber)}: message: Authorize exception: {ex.Message}");
                        throw;
                    }
                }

                case CommandType.Void:
                    {
                        // Only order number, mode and RefNum reach the void model, with
                        // IgnoreDeviceStatus true. With no try/catch, failures propagate unlogged.
                        var resultVoid = await Service.Void(new VoidInputModel
                        {
                            COrderNum = cardNumArgs.COrderNum,
                            COrderNumMode = cardNumArgs.COrderNumMode,
                            RefNum = cardNumArgs.RefNum,
                            IgnoreDeviceStatus = true,
                        }, state =>
                        {
                            ///we dont have callback since we are not loading simulated services.
                            return null;
                        }, false);
                        return resultVoid;
                    }

                case CommandType.ForcedCredit:
                    {
                        // Copies Expiration and Token but not Zip; exceptions propagate without
                        // logging.
                        var resultForcedCredit = await Service.ForcedCredit(new ManualCardInputModel
                        {
                            Amount = cardNumArgs.Amount,
                            Command = CommandType.ForcedCredit,
                            COrderNum = cardNumArgs.COrderNum,
                            COrderNumMode = cardNumArgs.COrderNumMode,
                            CVV = cardNumArgs.Cvv,
                            AllowDuplicates = cardNumArgs.AllowDuplicates,
                            AllowPartialAuth = cardNumArgs.AllowPartialAuth,
                            CVVStatus = cardNumArgs.CvvStatus ? Domain.Models.CVVStatus.Present : Domain.Models.CVVStatus.NotPresent,
                            Expiration = cardNumArgs.Expiration,
                            IgnoreAVS = cardNumArgs.IgnoreAVS,
                            IgnoreCVV = cardNumArgs.IgnoreCVV,
                            InvNum = cardNumArgs.InvoiceNumber,
                            Memo = cardNumArgs.Memo,
                            Notify = cardNumArgs.Notify,
                            StreetAddress = cardNumArgs.StreetAddress,
                            Token = cardNumArgs.Token,
                        }, state =>
                        {
                            ///we dont have callback since we are not loading simulated services.
                            return null;
                        }, false);
                        return resultForcedCredit;
                    }
                default:
                    {
                        // Capture, Check, Refund and any unknown value land here: they are logged,
                        // then thrown, with no service call.
                        Logger.LogError($"{nameof(SDKDirectRequestHandler)}->{nameof(CreateTransactionUsingCardNumber)}: message: Invalid command: {commandType} encountered for writing.");
                        throw new ArgumentOutOfRangeException($"Invalid command: {commandType} encountered for writing.");
                    }
            }
        }

        /// <summary>
        /// Acts on an existing transaction identified by RefNum plus order number and mode. Sale,
        /// Auth, Void and ForcedCredit fall to the default branch. Every model here sets
        /// IgnoreDeviceStatus true, and the result is returned unchanged.
        /// </summary>
        private async Task<ServiceResult<TransactionBase>> CreateTransactionUsingReferenceNumber(IReferenceNumberTransactionArgs refNumArgs , CommandType commandType)
        {
            switch (commandType)
            {
                case CommandType.Capture:
                    {
                       
                            try
                            {
                                // Capture sends Amount together with the reference fields; the
                                // amount is passed through without checks here.
                                var resultCapture = await Service.Capture(new CardTransactionInputModel
                                {
                                    COrderNum = refNumArgs.COrderNum,
                                    COrderNumMode = refNumArgs.COrderNumMode,
                                    RefNum = refNumArgs.RefNum,
                                    Amount = refNumArgs.Amount,
                                    IgnoreDeviceStatus = true,
                                }, state =>                                {
                                ///we dont have callback since we are not loading simulated services.
                                return null;
                                    }, false);
                            return resultCapture;
                        }
                        catch (Exception ex)
                    {
                        Logger.LogError($"{nameof(SDKDirectRequestHandler)}->{nameof(CreateTransactionUsingReferenceNumber)}: message: Capture exception: {ex.Message}");
                        throw;
                    }
                }
                case CommandType.Check:
                    {
                        // Check sends no Amount, only the lookup fields. It has no try/catch, so
                        // its exceptions reach the caller without a log entry.
                        var resultCheck = await Service.CheckTransaction(new CheckTransactionInputModel
                        {
                            COrderNum = refNumArgs.COrderNum,
                            COrderNumMode = refNumArgs.COrderNumMode,
                            RefNum = refNumArgs.RefNum,
                            IgnoreDeviceStatus = true,
                        }, state =>
                        {
                            ///we dont have callback since we are not loading simulated services.
                            return null;
                        }, false);
                        return resultCheck;
                    }
                case CommandType.Refund:
                    {
                        try
                        {
                            // Refund passes Amount with the reference fields; the amount is not
                            // compared to anything here.
                            var resultRefund = await Service.Refund(new RefundRequestInputModel
                            {
                                COrderNum = refNumArgs.COrderNum,
                                COrderNumMode = refNumArgs.COrderNumMode,
                                Amount = refNumArgs.Amount,
                                RefNum = refNumArgs.RefNum,
                                IgnoreDeviceStatus = true,
                            }, state =>
                                {
                                    ///we dont have callback since we are not loading simulated services.
                                    return null;
                                }, false);
                            return resultRefund;
                        }
                        catch (Exception ex)
                    {
                        Logger.LogError($"{nameof(SDKDirectRequestHandler)}->{nameof(CreateTransactionUsingReferenceNumber)}: message: Refund exception: {ex.Message}");
                        throw;
                    }
                }
                default:
                    // This branch has no braces or try; it logs, then throws, and nothing is sent
                    // for the rejected command.
                    Logger.LogError($"{nameof(SDKDirectRequestHandler)}->{nameof(CreateTransactionUsingReferenceNumber)}: message: Invalid command: {commandType} encountered for writing.");

                    throw new ArgumentOutOfRangeException($"Invalid command: {commandType} encountered for writing.");
            }
        }
    }
}
