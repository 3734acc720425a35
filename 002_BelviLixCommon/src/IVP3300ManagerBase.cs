namespace BelviLix.Common
{
    /// <summary>
    /// What every VP3300 manager shares: its log, which callers without a manager at hand write to
    /// (IVP3300Manager_LogMessage).
    /// </summary>
    public interface IVP3300ManagerBase
    {
        /// <summary>The log of the manager made last.</summary>
        static ILogger Logger { get; set; }

        static void IVP3300Manager_LogMessage(string message) => Logger?.LogMessage("[VP3300Manager] - " + message);
    }
}
