/*
 * A fixed set of supported USB devices: the constructor is private, so the two public static
 * fields are the instances, and each wraps one value of the private InternalDevice enum.
 */
namespace BelviLix.Common;

using System.Runtime.CompilerServices;

public class IDTechUSBSupportedDevice
{
    #region Properties

    public static IDTechUSBSupportedDevice VP3300_BT_USB;

    public static IDTechUSBSupportedDevice VP3350_COMPOSITE;
    #endregion

    #region Private Properties

    private readonly IDTechUSBSupportedDevice.InternalDevice _device;

    #endregion

    #region Constructor

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IDTechUSBSupportedDevice(InternalDevice device) { }
    private enum InternalDevice
    {
        VP3300_BT_USB,
        VP3350_COMPOSITE
    }

    #endregion

    /// <summary>
    /// Runs once, before the static fields are first used.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static IDTechUSBSupportedDevice() { }
}
