/*
 * Groups the nested classes Check, CreditCard and Misc under solvodexValidate; every shown
 * constructor and GenerateCreditCards has an empty body, so calling them changes no state.
 */
using System.Runtime.CompilerServices;

namespace xCore
{
    public class solvodexValidate
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public solvodexValidate()
        {
        }

        public class Check
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public Check()
            {
            }

        }

        public class CreditCard
        {
            /// <summary>
            /// Shared static flag, false until some code sets it.
            /// </summary>
            public static bool ThrowEx;
            [MethodImpl(MethodImplOptions.NoInlining)]
            static CreditCard()
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public CreditCard()
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void GenerateCreditCards(long start, long count)
            {
            }
        }

        public class Misc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public Misc()
            {
            }
        }
    }
}
