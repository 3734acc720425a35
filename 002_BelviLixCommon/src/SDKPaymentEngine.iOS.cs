/*
 * Adds the AIDL connection and transaction entry points of SDKPaymentEngine. ConnectToAIDL and
 * DisconnectAIDL wrap the SDK's AIDL calls and report progress through MyListener_DeviceStatus.
 * StartAIDLService starts the hardware service with an explicit intent. ProcessTransaction sends a
 * request to ProcessEmvTransaction or ProcessTransactionAsync, depending on IsEmv, and wraps the
 * outcome in a ServiceResult.
 */
using BelviLix.Domain;
using BelviLix.Domain.Helpers;
using BelviLix.Domain.Models;
using BelviLix.SDK;
using BelviLix.SDK.Implementation;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Platform;
using System.Text.Json;

namespace BelviLix.Common;

public partial class SDKPaymentEngine
{
    protected override string xSoftwareName => global::BelviLix.SDK.Android.Naming.ThisApp;
    /// <summary>
    /// Joins the three version parts with dots, so parts 2, 5 and 1 give 2.5.1.
    /// </summary>
    protected override string xVersion => $"{global::BelviLix.SDK.Android.Naming.Version_First}.{global::BelviLix.SDK.Android.Naming.Version_Second}.{global::BelviLix.SDK.Android.Naming.Version_Third}";

    [MethodImpl(MethodImplOptions.NoInlining)]
    public async Task<bool> ConnectToAIDL(ISDKPaymentEngineNamingSettings settings)
    {
        const string maybe_dEVICE_ACTION_ATTACHED = "android.hardware.usb.action.USB_DEVICE_ATTACHED";
        const string m_dEVICE_ACTION_ATTACHED = "android.hardware.usb.action.USB_DEVICE_ATTACHED";
        Action<string> myLogger = s => System.Diagnostics.Debug.WriteLine(s);

        // Passes a null first argument and the same USB attach action string twice; the logger
        // writes progress to debug output.
        var maybeRes = await global::BelviLix.SDK.Android.AIDL_ConnectUSB(null, maybe_dEVICE_ACTION_ATTACHED, m_dEVICE_ACTION_ATTACHED, myLogger);

        // Any result other than true counts as failure, which reports a device status message and
        // returns false.
        if (maybeRes is not true)
        {
            MyListener_DeviceStatus($"Couldn't connect to eCommerce Android Service or the hardware is not supported yet.", System.Drawing.Color.LightCoral);

            return false;
        }

        return true;
    }

    private void StartAIDLService()
    {
        // Falls back to MyApplication.CurrentActivity when the platform has no current activity.
        // One of the two must be non-null for StartService to be called.
        var activity = Platform.CurrentActivity ?? MyApplication.CurrentActivity;
        var intent = new global::Android.Content.Intent(AIDLMetadata.ActionName);

        // The explicit class name pins the intent to that service class within the application
        // context's package. The intent action comes from AIDLMetadata.ActionName.
        intent.SetClassName(
            global::Android.App.Application.Context,
            "com.belvilix.hardware.services.BelviLixAIDLService");

        intent.SetData(null);

        activity.StartService(intent);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private async Task<bool> DisconnectAIDL()
    {
        try
        {
            MyListener_DeviceStatus("Closing the connection...", System.Drawing.Color.Purple);

            await global::BelviLix.SDK.Android.AIDL_Disconnect();
            
            MyListener_DeviceStatus("The connection was successfully closed.", System.Drawing.Color.Purple);

            return true;
        }
        catch(Exception ex)
        {
            // A failing disconnect is logged as xTransactionFailure and is not rethrown. The
            // method then reports a possible close and returns false.
            Logger.TrackError(this, ServiceResultCode.xTransactionFailure, ex, ex.Message, callingMethod: "");
        }

        MyListener_DeviceStatus("The connection may have been successfully closed.", System.Drawing.Color.Purple);

        return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public async Task<ServiceResult<PETransaction>> ProcessTransaction(ISDKPaymentEngineNamingRequest request, ISDKPaymentEngineNamingSettings settings)
    {
        if(IsEmv)
        {
            var pResult = await ProcessEmvTransaction(request, settings);

            // Sends the engine's Response to the JSON callback before pResult is checked, so the
            // callback is called even when the EMV call gave no result. Only the EMV path sends
            // JSON.
            SendResponseAsJson(Response);

            if (pResult?.Result == null) 
                return ServiceResult<PETransaction>.As(ServiceResultCode.xTransactionRequestHasNoResult);

            return ServiceResult<PETransaction>.Default(pResult.Result);
        }

        // On the non-EMV path, a null result maps to xTransactionRequestHasNoResult and any other
        // result is wrapped with ServiceResult.Default.
        var result = await ProcessTransactionAsync(request, settings);

        return result == null
            ? ServiceResult<PETransaction>.As(ServiceResultCode.xTransactionRequestHasNoResult)
            : ServiceResult<PETransaction>.Default(result);
    }
}
