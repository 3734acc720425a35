namespace BelviLix.Common
{
    /// <summary>
    /// What the reader's popups set on the manager (IVP3300Manager.DisabledDisconnectLogic).
    /// </summary>
    public partial class VP3300Manager
    {
        public bool DisabledDisconnectLogic { get; set; }
    }
}
