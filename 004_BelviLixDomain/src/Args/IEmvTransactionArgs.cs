/*
 * Carries the outcome of an EMV card read: error code, result, card type, encryption mode, chip
 * presence, pending advice or reversal and the cardholder verification result.
 */
using BelviLix.Mobile.Data.Dto;
using System.Collections.Generic;

namespace BelviLix.Domain.Args
{
    public interface IEmvTransactionArgs
    {
        int ErrorCode { get; set; }
        string CardType { get; set; }
        int EncryptionMode { get; set; }
        string Result { get; set; }
        /// <summary>
        /// EMV tags come in three maps, split by whether each value is plain, encrypted or masked.
        /// </summary>
        Dictionary<string, string> UnencryptedTags { get; set; }
        Dictionary<string, string> EncryptedTags { get; set; }
        Dictionary<string, string> MaskedTags { get; set; }
        bool HasAdvise { get; set; }
        bool HasReversal { get; set; }
        bool IsICCPresent { get; set; }
        CVMResult CVMResult { get; set; }
    }
}
