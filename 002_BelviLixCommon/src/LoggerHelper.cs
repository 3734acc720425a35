namespace BelviLix.Common
{
    /// <summary>
    /// Debug logging the reader screens call unqualified (using static).
    /// </summary>
    public static class LoggerHelper
    {
        public static void LogAsDebug(string message) => System.Diagnostics.Debug.WriteLine(message);
    }
}
