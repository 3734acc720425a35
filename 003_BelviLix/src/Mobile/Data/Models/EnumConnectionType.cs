namespace BelviLix.Mobile.Data.Models
{
    /// <summary>
    /// How a stored network terminal is reached; AddDevice marks the list's "add a device" row.
    /// </summary>
    public enum EnumConnectionType
    {
        IP,
        AddDevice
    }
}
