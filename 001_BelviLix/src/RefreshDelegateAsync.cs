/*
 * An asynchronous callback that takes one item of type T and returns a Task.
 */
using System.Threading.Tasks;

namespace BelviLix
{
    public delegate Task RefreshDelegateAsync<T>(T item);
}
