/*
 * A deep-link transaction that also carries a gift balance as text.
 */
namespace BelviLix.Domain.Models
{
    public class DeepLinkGiftBalanceTransaction : DeepLinkTransaction
    {
        public string Balance { get; set; }
    }
}
