/*
 * Drives a card-reader transaction flow by reacting to Bluetooth reader callbacks. Reader events
 * attached in SubscribeForCardReaderEvents each route into UpdateState, which records the command
 * on the transaction callback, hides the form and stores the given args. A card insertion instead
 * opens the firmware update page, built from the reader manager's serial and firmware details. The
 * same six handlers are detached on disposal, and closing the interface resets the command to none
 * before Close runs.
 */
using BelviLix.Common;
using BelviLix.Domain.Models;
using BelviLix.Mobile.Common.Util;
using BelviLix.Mobile.Domain;
using System.Runtime.CompilerServices;
using TransactionRequest = BelviLix.Mobile.Domain.Models.TransactionRequest;

namespace BelviLix;

public class SDKBLEFlow : AbstractNewTransactionFlow
{
    public event Action<ISDKTransactionArgs> OnNewArguments;

    /// <summary>
    /// Each of these view models holds a Flow back-reference, which ReleaseViewModels clears; a
    /// null field means no view model is held.
    /// </summary>
    private TransactionProcessedViewModel ProcessedViewModel;
    private SDKTotalAmountViewModel TotalAmountViewModel;

    [Intercept]
    private void Log(string message)
    {
        Console.WriteLine($"{GetType().Name}- {message}");
    }

    /// <summary>
    /// Attaches six reader handlers. With no callback it returns and nothing is attached, so no
    /// reader event reaches this flow. Each handler added here needs a matching removal in
    /// UnsubscribeForCardReaderEvents, or it stays attached after disposal.
    /// </summary>
    [Intercept]
    private void SubscribeForCardReaderEvents()
    {
        if (SdkCardReaderCallback == null)
            return;

        SdkCardReaderCallback.OnBluetoothNotEnabled += IdTechBleManagerOnRequestBluetoothPermissions;
        SdkCardReaderCallback.OnReady += IdTechBleManagerOnBluetoothOnAndReady;
        SdkCardReaderCallback.OnCardInserted += IdTechBleManagerOnCardInserted;
        SdkCardReaderCallback.OnTransactionCancelled += IdTechBleManagerOnTransactionCancelled;
        SdkCardReaderCallback.OnTransactionStarted += IdTechBleManagerOnTransactionStart;
        SdkCardReaderCallback.OnStarting += IdTechBleManagerOnTransactionStarting;
    }

    /// <summary>
    /// Detaches the same six handlers that SubscribeForCardReaderEvents attaches, in a different
    /// order, and skips the work under the same null check.
    /// </summary>
    [Intercept]
    private void UnsubscribeForCardReaderEvents()
    {
        if (SdkCardReaderCallback == null)
            return;

        SdkCardReaderCallback.RemoveOnReady(IdTechBleManagerOnBluetoothOnAndReady);
        SdkCardReaderCallback.RemoveOnCardInserted(IdTechBleManagerOnCardInserted);
        SdkCardReaderCallback.RemoveOnTransactionCancelled(IdTechBleManagerOnTransactionCancelled);
        SdkCardReaderCallback.RemoveOnTransactionStarted(IdTechBleManagerOnTransactionStart);
        SdkCardReaderCallback.RemoveOnStarting(IdTechBleManagerOnTransactionStarting);
        SdkCardReaderCallback.RemoveOnBluetoothNotEnabled(IdTechBleManagerOnRequestBluetoothPermissions);
    }


    [Intercept] private void IdTechBleManagerOnDisconnected()
    {
        UpdateState(CommandType.identifyingDevice, NewTransactionFormVisibilityType.Hide, null);
    }

    [Intercept]
    private void IdTechBleManagerOnConnected()
    {
        UpdateState(CommandType.identifyingDevice, NewTransactionFormVisibilityType.Hide, null);
    }

    [Intercept]
    private void IdTechBleManagerOnConnecting()
    {
        UpdateState(CommandType.identifyingDevice, NewTransactionFormVisibilityType.Hide, null);
    }

    /// <summary>
    /// Builds the firmware update view model from the reader's serial number, current firmware
    /// version and latest local firmware name. It passes the current SDKCreateArgs, which every
    /// UpdateState call in this class sets to null.
    /// </summary>
    [Intercept]
    private void IdTechBleManagerOnCardInserted()
    {
        SDKFirmwareUpdateViewModel viewModel = new SDKFirmwareUpdateViewModel(this,
                    SDKCreateArgs,
                    IDTechBLEManager.SerialNumber,
                    IDTechBLEManager.CurrentFirmwareVersion,
                    IDTechBLEManager.LatestLocalFirmwareName
            );

        OpenPage(typeof(SDKFirmwareUpdatePage), viewModel);
    }

    [Intercept]
    private void IdTechBleManagerOnTransactionCancelled()
    {
        UpdateState(CommandType.identifyingDevice, NewTransactionFormVisibilityType.Hide, null);
    }

    [Intercept]
    private void IdTechBleManagerOnTransactionStart()
    {
        UpdateState(CommandType.identifyingDevice, NewTransactionFormVisibilityType.Hide, null);
    }

    /// <summary>
    /// A starting transaction sets the command to none, while the other reader handlers set
    /// identifyingDevice.
    /// </summary>
    [Intercept]
    private void IdTechBleManagerOnTransactionStarting()
    {
        UpdateState(CommandType.none, NewTransactionFormVisibilityType.Hide, null);
    }

    /// <summary>
    /// Acts only when every permission was granted; false leaves the command, visibility and args
    /// as they were.
    /// </summary>
    [Intercept]
    private void IdTechBleManagerOnRequestBluetoothPermissions(bool allGranted)
    {
        if (allGranted == true)
        {
            UpdateState(CommandType.identifyingDevice, NewTransactionFormVisibilityType.Hide, null);
        }
    }

    [Intercept]
    private void IdTechBleManagerOnBluetoothOnAndReady()
    {
        UpdateState(CommandType.identifyingDevice, NewTransactionFormVisibilityType.Hide, null);
    }

    /// <summary>
    /// Drops two card-inserted messages so they never reach the logger; every other message is
    /// logged.
    /// </summary>
    [Intercept]
    private void IdTechBleManagerOnMessage(IDTechManagerMessage msg)
    {
        if ((msg == IDTechManagerMessage.CardInsertedIdending) || (msg == IDTechManagerMessage.CardInsertedIdle))
            return;
        
        Logger.Log(msg);
    }

    /// <summary>
    /// Detaches the reader handlers before base disposal, so the callback no longer invokes this
    /// flow's methods once it is disposed.
    /// </summary>
    [Intercept]
    public override void OnManagedDispose()
    {
        UnsubscribeForCardReaderEvents();
        base.OnManagedDispose();
    }

    /// <summary>
    /// Reader events change shared state only through this method, which writes args, form
    /// visibility and the callback's command together, in that order.
    /// </summary>
    [Intercept]
    private void UpdateState(CommandType command, NewTransactionFormVisibilityType screenAccessibility, ISDKTransactionArgs args)
    {
        SDKCreateArgs = args;
        ScreenAccessibility = screenAccessibility;
        SDKCallback.Command = command;
    }

    /// <summary>
    /// Read when a card is inserted to build the firmware update view model; written only through
    /// UpdateState.
    /// </summary>
    public ISDKTransactionArgs SDKCreateArgs
    {
        get;
        [Intercept] private set;
    }

    private ISDKCardReaderCallback SdkCardReaderCallback { get; }

    private ISDKTransactionCallback SDKCallback { get; }

    private IIDTechBluetoothManager IDTechBLEManager { get; }

    private NewTransactionFormVisibilityType ScreenAccessibility
    {
        get;
        [Intercept] set;
    }

    private ILogger Logger { get; }

    
    private ILookupService LookupService { get; }

    private IPageResolver PageResolver { get; }
    public override bool CanOpenSwipe => true;
    public override bool CanOpenManual => true;
    
    private Type SwipeType { get; }
    private Type ManualType => typeof(SDKManualPage);

    /// <summary>
    /// Close the SDK user interface
    /// </summary>
    [Intercept]
    public void CloseSDKUserInterface()
    {
        // Resets the command to none before Close, so the callback does not keep the last reader
        // state once the interface is gone.
        SDKCallback.Command = CommandType.none;
        Close();
    }

    /// <summary>
    /// Called when SDK notifies that the UI page is closed by main SDK itself i.e. page.Close(); syntax 
    /// </summary>
    [Intercept]
    public void OnSDKUserInterfaceClosed()
    {
        // Routes an SDK-initiated close through the same path, so the command reset happens there
        // too.
        CloseSDKUserInterface();
    }

    /// <summary>
    /// Detaches each held view model from this flow and drops the reference; the null checks make
    /// repeated calls harmless.
    /// </summary>
    [Intercept ]
    private void ReleaseViewModels()
    {
        if (ProcessedViewModel != null)
        {
            ProcessedViewModel.Flow = null;
            ProcessedViewModel = null;
        }

        if (TotalAmountViewModel != null)
        {
            TotalAmountViewModel.Flow = null;
            TotalAmountViewModel = null;
        }
    }
}
