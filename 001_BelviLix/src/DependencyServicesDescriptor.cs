/*
 * Holds one factory delegate per platform service and registers all of them into an Autofac
 * ContainerBuilder, so shared code can resolve the services by interface while each platform
 * supplies its own implementations. The constructor only stores the delegates. A delegate runs
 * only when the container built after Apply resolves its service, and it receives the
 * IComponentContext, which it can use to resolve its own dependencies. Apply has to run on the
 * builder before Build, or resolving these interfaces fails.
 */
using Autofac;
using BelviLix.Common;
using Microsoft.Maui.Graphics;
using System;

namespace BelviLix;

public class DependencyServicesDescriptor
{
    private readonly Func<IComponentContext, IFirstDeviceBondService> _firstBondService;
    private readonly Func<IComponentContext, IBluetoothServices> _bluetoothServices;
    private readonly Func<IComponentContext, ICardScannerServiceSDK> _cardScannerServiceSDK;
    private readonly Func<IComponentContext, ICommonPlatformService> _commonPlatformService;
    private readonly Func<IComponentContext, ICloseApplicationService> _closeApplicationService;
    private readonly Func<IComponentContext, IDeviceInfoProvider> _deviceInfoProvider;
    private readonly Func<IComponentContext, IViewCoordinatesFetchService> _viewCoordinatesFetchService;
    private readonly Func<IComponentContext, IVP3300BluetoothScanner> _vp3300BluetoothScanner;
    private readonly Func<IComponentContext, ITapToPhonePlatformService> _tapToPhonePlatformService;
    private readonly Func<IComponentContext, IStringSizeService> _stringSizeService;
    private readonly Func<IComponentContext, IIDTechBluetoothService> idtechBluetoothService;
    private readonly Func<IComponentContext, IIDTechUSBService> idtechUSBService;
    private readonly Func<IComponentContext, IOrientationService> _orientationSevice;

    /// <summary>
    /// Each parameter has its own delegate type, so if two arguments are swapped the code fails to
    /// compile instead of registering the wrong service. Note that the parameter order differs from
    /// the field order above.
    /// </summary>
    public DependencyServicesDescriptor(
        Func<IComponentContext, IFirstDeviceBondService> firstBondService,
        Func<IComponentContext, IBluetoothServices> bluetoothServices,
        Func<IComponentContext, ICardScannerServiceSDK> cardScannerServiceSDK,
        Func<IComponentContext, ICommonPlatformService> commonPlatformService,
        Func<IComponentContext, ICloseApplicationService> closeApplicationService,
        Func<IComponentContext, IDeviceInfoProvider> deviceInfoProvider,
        Func<IComponentContext, IViewCoordinatesFetchService> viewCoordinatesFetchService,
        Func<IComponentContext, IVP3300BluetoothScanner> vp3300BluetoothScanner,
        Func<IComponentContext, IIDTechBluetoothService> idtechBluetoothService,
        Func<IComponentContext, IIDTechUSBService> idtechUSBService,
        Func<IComponentContext, ITapToPhonePlatformService> tapToPhonePlatformService,
        Func<IComponentContext, IStringSizeService> stringSizeService,
        Func<IComponentContext, IOrientationService> orientationSevice)
    {
        _firstBondService = firstBondService;
        _bluetoothServices = bluetoothServices;
        _cardScannerServiceSDK = cardScannerServiceSDK;
        _commonPlatformService = commonPlatformService;
        _closeApplicationService = closeApplicationService;
        _deviceInfoProvider = deviceInfoProvider;
        _viewCoordinatesFetchService = viewCoordinatesFetchService;
        _vp3300BluetoothScanner = vp3300BluetoothScanner;
        _tapToPhonePlatformService = tapToPhonePlatformService;
        _stringSizeService = stringSizeService;
        this.idtechBluetoothService = idtechBluetoothService;
        this.idtechUSBService = idtechUSBService;
        this._orientationSevice = orientationSevice;
    }
    
    /// <summary>
    /// Call this once per builder. Registering again adds duplicates, and Autofac then resolves the
    /// registration added last.
    /// </summary>
    public void Apply(ref ContainerBuilder builder)
    {
        // These six use Autofac's default instance-per-dependency lifetime, so their delegate runs
        // on every resolve and each consumer gets a new object.
        builder.Register(_firstBondService).As<IFirstDeviceBondService>();
        builder.Register(_bluetoothServices).As<IBluetoothServices>();
        builder.Register(_cardScannerServiceSDK).As<ICardScannerServiceSDK>();
        builder.Register(_commonPlatformService).As<ICommonPlatformService>();
        builder.Register(_closeApplicationService).As<ICloseApplicationService>();
        builder.Register(_deviceInfoProvider).As<IDeviceInfoProvider>();
        // From here on SingleInstance makes the container call each delegate once, on first
        // resolve, and share that object and its state with every consumer for the container's
        // lifetime.
        builder.Register(_viewCoordinatesFetchService).As<IViewCoordinatesFetchService>().SingleInstance();
        builder.Register(_vp3300BluetoothScanner).As<IVP3300BluetoothScanner>().SingleInstance();
        builder.Register(_tapToPhonePlatformService).As<ITapToPhonePlatformService>().SingleInstance();
        builder.Register(_stringSizeService).As<IStringSizeService>().SingleInstance();
        builder.Register(idtechBluetoothService).As<IIDTechBluetoothService>().SingleInstance();
        builder.Register(idtechUSBService).As<IIDTechUSBService>().SingleInstance();
        builder.Register(_orientationSevice).As<IOrientationService>().SingleInstance();
    }
}
