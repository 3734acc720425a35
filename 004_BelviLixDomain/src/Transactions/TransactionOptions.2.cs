/*
 * Derives from BaseTransactionOptions with private helpers that take a command and an amount, or
 * transaction argument objects; being private, they can be called only from within this class.
 */
using BelviLix.Common;

namespace BelviLix.Domain.Transactions
{
    public class TransactionOptions : BaseTransactionOptions
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void TryAddAmount(Commands command, double amount)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void IDTechVP3300_FillDeviceName(IBaseCardReaderTransactionArgs nameArgs)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FillWith(IBaseTransactionArgs args)
        {
        }
    }
}
