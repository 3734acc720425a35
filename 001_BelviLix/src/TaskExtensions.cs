using System.Runtime.CompilerServices;

namespace BelviLix
{
    public static class TaskExtensions
    {
        /// <summary>
        /// Awaits without coming back to the caller's synchronization context.
        /// </summary>
        public static ConfiguredTaskAwaitable<T> ContinueOnAnyThread<T>(this Task<T> task) => task.ConfigureAwait(false);
    }
}
