/*
 * An asynchronous callback with no arguments that returns a Task to await.
 */
using System.Threading.Tasks;

namespace BelviLix
{
    public delegate Task OpenDelegateAsync();
}
