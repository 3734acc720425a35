namespace BelviLix.Domain.Enums
{
    /// <summary>
    /// The switches of the device configuration a settings screen upserts.
    /// </summary>
    public enum DeviceConfigurationType
    {
        TapEnabled
    }
}
