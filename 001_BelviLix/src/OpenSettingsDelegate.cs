/*
 * Same shape as OpenDelegateAsync: no arguments, returns a Task to await.
 */
using System.Threading.Tasks;

namespace BelviLix
{
    public delegate Task OpenSettingsDelegate();
}
