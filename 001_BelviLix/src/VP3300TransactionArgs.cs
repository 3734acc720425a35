using System.Collections.Generic;
using BelviLix.Common;
using BelviLix.Domain.Args;

namespace BelviLix
{
    /// <summary>
    /// The arguments of the transactions a VP3300 screen runs with a read card (AbstractVP3300ViewModel):
    /// a sale, an authorization, a refund; a void names the transaction by its reference number.
    /// </summary>
    public abstract class FormArgs : TransactionBaseArgs
    {
        public string ReferenceNumber { get; set; }
    }

    public class SaleFormArgs : FormArgs
    {
    }

    public class AuthorizeFormArgs : FormArgs
    {
    }

    public class RefundFormArgs : FormArgs
    {
    }

    /// <summary>
    /// A swiped card as a transaction takes it: its tracks, sent as the magstripe text.
    /// </summary>
    public class MsrTransactionArgs : IMsrTransactionArgs
    {
        public EncryptionType EncryptionType { get; set; }
        public string Track1Data { get; set; }
        public string Track2Data { get; set; }
        public string MagnePrint { get; set; }
        public string MagnePrintStatus { get; set; }
        public string ExtendedCardMake { get; set; }
        public string Ktb { get; set; }

        public string xMagstripeArgument
        {
            get => Track1Data + Track2Data;
            set
            {
                var card = MsrCard.FromMagstripe(value);
                Track1Data = card.Track1EncryptedData;
                Track2Data = card.Track2EncryptedData;
            }
        }

        public bool ICCPresent { get; set; }
    }

    /// <summary>
    /// A chip card as a transaction takes it: its encrypted block and secured data, with the
    /// reader's session values.
    /// </summary>
    public class EmvTransactionArgs : IEmvTransactionArgs
    {
        public string EncryptedBlock { get; set; }
        public string SecuredData { get; set; }
        public string MagnePrint { get; set; }
        public string MagnePrintStatus { get; set; }
        public string ExtendedCardMake { get; set; }
        public string GroupId { get; set; }
        public string SessionId { get; set; }
        public string SequenceNumber { get; set; }
        public string Ktb { get; set; }
        public string Signature { get; set; }
        public string SoftwareConfigurationVersion { get; set; }

        public int ErrorCode { get; set; }
        public string CardType { get; set; }
        public int EncryptionMode { get; set; }
        public string Result { get; set; }
        public Dictionary<string, string> UnencryptedTags { get; set; }
        public Dictionary<string, string> EncryptedTags { get; set; }
        public Dictionary<string, string> MaskedTags { get; set; }
        public bool HasAdvise { get; set; }
        public bool HasReversal { get; set; }
        public bool IsICCPresent { get; set; }
        public CVMResult CVMResult { get; set; }
    }

    public enum EncryptionType
    {
        None
    }

    /// <summary>
    /// How a chip card was read: by its chip, or by its stripe.
    /// </summary>
    public enum EmvCardReadType
    {
        EMV,
        MSR
    }
}
