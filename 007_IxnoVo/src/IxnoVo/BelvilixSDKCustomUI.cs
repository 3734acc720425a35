/*
 * NSObject subclass built from an ICustomUIManager passed to its constructor, offering protected
 * operations to start or cancel a transaction and to disconnect from the current device.
 */
using System.Runtime.CompilerServices;
using BelviLix.Common;
using Foundation;

namespace IxnoVo;

public class BelvilixSDKCustomUI : NSObject
{
    private readonly ICustomUIManager _customUIManager;

    private ICustomUIManager CustomUIManager { get; }

    public BelvilixSDKCustomUI(ICustomUIManager customUIManager)
    {
    }

    protected void StartTransaction(TransactionParameters args)
    {
    }

    protected void CancelTransaction()
    {
    }

    protected void DisconnectFromCurrentDevice()
    {
    }
}
