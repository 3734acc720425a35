/*
 * Wraps a double amount and exposes it converted to decimal.
 */
namespace BelviLix.Common;

public class Amount
{
    public Amount(double amount)
    {
        Value = amount;
    }

    public double Value { get; }

    public decimal AmountTotal => (decimal)Value;
}
