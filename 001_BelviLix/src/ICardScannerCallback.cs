/*
 * Receives the outcome of a card scan: a cancel, the scanned card information, or a CardError.
 */
namespace BelviLix
{
    public interface ICardScannerCallback
    {
        void OnScanCancel();
        void OnScanSuccess(CardInformation cardInformation);
        void OnScanError(CardError errorType);
    }
}
