namespace BelviLix.Domain.Models
{
    /// <summary>
    /// What the e-receipt asks for by default: cash or cheque, a scanned barcode, or a field under
    /// the user's own label.
    /// </summary>
    public enum BarcodeType
    {
        CASH_OR_CHEQUE,
        BARCODE,
        CUSTOM_LABEL
    }
}
