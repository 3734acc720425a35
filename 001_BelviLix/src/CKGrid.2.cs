/*
 * A Grid subclass with an empty constructor and an empty public Invalidate method that the JIT
 * never inlines.
 */
using System.Runtime.CompilerServices;

namespace BelviLix
{
    public class CKGrid : Grid
    {
        public CKGrid()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Invalidate()
        {
        }
    }
}
