/*
 * Opens a card scanner that reports through the given callback, and closes it again.
 */
namespace BelviLix
{
    public interface ICardScannerServiceSDK
    {
        void OpenCardScanner(ICardScannerCallback callback);
        void CloseCardScanner();
    }
}
