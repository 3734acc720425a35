namespace BelviLix.Common
{
    /// <summary>
    /// Which card reader the fast deep link looks for (its deviceType parameter); None looks for
    /// none.
    /// </summary>
    public enum DeviceFinderTypes
    {
        None,
        VP3300
    }
}
