/*
 * A callback that receives one item of type T and returns nothing.
 */
namespace BelviLix
{
    public delegate void SelectDelegate<T>(T item);
}
