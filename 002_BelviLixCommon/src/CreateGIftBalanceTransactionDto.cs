/*
 * Extends the transaction result with a remaining balance string that, unlike the inherited
 * set-only properties, can also be read.
 */
using BelviLix.Mobile.Data.Dto;
using System.Diagnostics;
namespace BelviLix.Common;

public class CreateGIftBalanceTransactionDto : CreateTransactionDto
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string remainingBalance;
    
    public string xRemainingBalance
    {
        get => remainingBalance;
        set => remainingBalance = value;
    }
}
