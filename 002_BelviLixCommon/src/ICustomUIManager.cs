using System;
using BelviLix.Domain.Args;

namespace BelviLix.Common
{
    /// <summary>
    /// The SDK's custom UI (006 CustomUIManager, 007 BelvilixSDKCustomUI): the vendor's own screens
    /// scan for a reader, connect to it, and start or cancel its transactions.
    /// </summary>
    public interface ICustomUIManager
    {
        void StartScanning(int timeout);
        void StopScanning();
        void ConnectWithName(string name);
        void ConnectWithUUID(string uuid);
        void DisconnectFromCurrentDevice();
        void StartTransaction(ISDKTransactionArgs args);
        void CancelTransaction();
    }

    public interface ICustomUIManagerAndroid : ICustomUIManager { }

    public interface ICustomUIManageriOS : ICustomUIManager, IDisposable { }
}
