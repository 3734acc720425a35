/*
 * Picks the ITransactionService method that carries out a command and returns it as a delegate
 * bound to the given service, for the caller to invoke with its own args. Card-number and
 * reference-number commands use separate lookups because their delegates take different argument
 * types.
 */
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Args;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using System;

namespace BelviLix
{
    public static class SDKServiceMethodProvider
    {
        public static Func<ICardNumberTransactionArgs, ServiceResult<Transaction>> ProvideCardNumberServiceMethodFor(CommandType command, ITransactionService service)
        {
            switch (command)
            {
                case CommandType.CCSale:
                    return service.CreateSaleTransactionWithCardNumber;
                case CommandType.CCCredit:
                    return service.CreateCreditTransactionWithCardNumber;
                case CommandType.CCAuthOnly:
                    return service.AuthOnlyTransactionWithCardNumber;
                default:
                    // Any other command, CCCapture included, returns null, so callers must check
                    // before invoking.
                    return null;
            }
        }

        public static Func<IReferenceNumberTransactionArgs, ServiceResult<Transaction>> ProvideReferenceNumberServiceMethodFor(CommandType command, ITransactionService transactionService)
        {
            switch (command)
            {
                case CommandType.CCCapture:
                    return transactionService.CreateCaptureTransactionWithReferenceNumber;
                default:
                    // Only CCCapture maps here; every other command returns null.
                    return null;
            }
        }
    }
}
