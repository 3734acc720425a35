namespace BelviLix.Common
{
    /// <summary>
    /// Marks a reply that may carry a gateway reference number.
    /// </summary>
    public interface IRefNumResponse
    {
    }
}
