/*
 * Implements both the card-scanner service and its callback interface with empty methods. Opening
 * the scanner returns at once, no callback is ever invoked, and no card information is produced.
 */
using BelviLix.Mobile.SDK.Common;

namespace BelviLix.Mobile.iOS.SDK
{
    public class iOSCardScannerService2 : ICardScannerServiceSDK, ICardScannerCallback
    {
        public void CloseCardScanner()
        {
        }

        public void OnScanCancel()
        {
        }

        public void OnScanError(CardError errorType)
        {
        }

        public void OnScanSuccess(CardInformation cardInformation)
        {
        }

        public void OpenCardScanner(ICardScannerCallback callback)
        {
        }
    }
}
