namespace BelviLix.Common
{
    /// <summary>Debug log lines of the screens (AbstractVP3300ViewModel): the debugger's output.</summary>
    public static class LoggerHelper
    {
        public static void LogAsDebug(string message) => System.Diagnostics.Debug.WriteLine(message);
    }
}
