namespace BelviLix
{
    /// <summary>
    /// The device the app last started up with (the launcher page shows it).
    /// </summary>
    public class DeviceInfoModel
    {
        public string StartUpDevice { get; set; }
    }
}
