/*
 * A transaction that also carries a gift balance as text.
 */
namespace BelviLix.Domain.Models
{
    public class GiftBalanceTransaction : Transaction
    {
        public string Balance { get; set; }
    }
}
