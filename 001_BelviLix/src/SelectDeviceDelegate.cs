/*
 * An async callback taking one device of type TDevice and returning a Task.
 */
using System.Threading.Tasks;

namespace BelviLix
{
    public delegate Task SelectDeviceDelegate<TDevice>(TDevice device);
}
