/*
 * An asynchronous callback with no arguments whose Task can be awaited.
 */
using System.Threading.Tasks;

namespace BelviLix
{
    public delegate Task ShowPairingDelegate();
}
