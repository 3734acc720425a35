namespace BelviLix.Domain.Services
{
    /// <summary>
    /// The symbol used when amounts are shown.
    /// </summary>
    public interface ICurrencyService
    {
        string GetCurrencySymbol();
    }
}
