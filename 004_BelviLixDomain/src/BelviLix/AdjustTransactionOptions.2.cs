/*
 * Extends BaseOptions with five write-only string properties that callers assign; none declares a
 * getter, so nothing set here can be read back through this type.
 */
using BelviLix.Mobile.Data;

namespace BelviLix
{
    public class AdjustTransactionOptions : BaseOptions
    {
        /// <summary>
        /// NoInlining keeps this setter, and each setter below, a separate call instead of being
        /// folded into its caller.
        /// </summary>
        public string OrderId { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set { }
        }

        public string Custom01
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        public string Custom02
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        public string Custom03
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        public string Description
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
    }
}
