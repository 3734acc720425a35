/*
 * -1 marks a missing line number and is the default for ILogger's CallerLineNumber parameters.
 */
namespace BelviLix.Common
{
    public static class LoggerConfig
    {
        public const int InvalidLineNumber = -1;
    }
}
