using Autofac;
using BelviLix.Common;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Data;
using BelviLix.Mobile.Domain;
using CommunityToolkit.Maui.Core;
using System;
using System.Diagnostics.Tracing;
using System.IO.IsolatedStorage;
using System.Runtime.CompilerServices;

namespace BelviLix.Mobile.Common.SDK
{
    public class CustomUIManagerUSB : CustomUIManager, ICustomUIManagerUSB, ICustomUIManagerUSBAndroid, IDisposable
    {
        private readonly IIDTechUSBManager VP3300_USB_Manager;
        private readonly ISDKCardReaderCallback SdkCardReaderCallback;

        public CustomUIManagerUSB(IIDTechUSBManager vp3300USBManager, IVP3300LibTypeProvider vp3300LibTypeProvider, ILogger logger, ITransactionService transactionService, ISDKTransactionCallback sdkTransactionCallback, ISDKCardReaderCallback sdkCardReaderCallback)
            : base(vp3300USBManager, vp3300LibTypeProvider, logger, transactionService, sdkTransactionCallback, sdkCardReaderCallback)
        {
            VP3300_USB_Manager = vp3300USBManager;
            SdkCardReaderCallback = sdkCardReaderCallback;
        }

        public static void Register(ref ContainerBuilder builder)
        {
#if ANDROID
          builder.Register<BelviLix.Common.ICustomUIManagerUSBAndroid>(c => new CustomUIManagerUSB(
              c.Resolve<BelviLix.Common.IIDTechUSBManager>(),
              c.Resolve<BelviLix.Common.IVP3300LibTypeProvider>(),
              c.Resolve<BelviLix.Common.ILogger>(),
              c.Resolve<BelviLix.Domain.Services.ITransactionService>(),
              c.Resolve<BelviLix.Common.ISDKTransactionCallback>(),
              c.Resolve<BelviLix.Common.ISDKCardReaderCallback>())).InstancePerLifetimeScope();
#else
            builder.Register<BelviLix.Common.ICustomUIManagerUSB>(c => new CustomUIManagerUSB(
                c.Resolve<BelviLix.Common.IIDTechUSBManager>(),
                c.Resolve<BelviLix.Common.IVP3300LibTypeProvider>(),
                c.Resolve<BelviLix.Common.ILogger>(),
                c.Resolve<BelviLix.Domain.Services.ITransactionService>(),
                c.Resolve<BelviLix.Common.ISDKTransactionCallback>(),
                c.Resolve<BelviLix.Common.ISDKCardReaderCallback>())).InstancePerLifetimeScope();
#endif
        }

        public void Dispose()
        {
        }

        public void ConnectUSB(IDTechUSBSupportedDevice device)
        {
            VP3300_USB_Manager.ConnectUSB(device);
        }

        protected override void SubscribeVP3300Manager(bool subscribe)
        {
#if __ANDROID__
            Log($"SubscribeVP3300Manager subscribe = {subscribe}");
            IBelviLixSDKAndroid sdkAndroid = ((IIBelviLixSDKAndroid)VP3300_USB_Manager).SDKAndroid;
            if (subscribe)
            {
                sdkAndroid.OnConnectedUsbDetached += VP3300_USB_Manager_OnConnectedUsbDetached;
            }
            else
            {
                sdkAndroid.OnConnectedUsbDetached -= VP3300_USB_Manager_OnConnectedUsbDetached;
            }
#endif
        }

        private void VP3300_USB_Manager_OnConnectedUsbDetached()
        {
            Log($"VP3300_USB_Manager_OnConnectedUsbDetached");

            DisconnectFromCurrentDevice();
        }
    }
}
