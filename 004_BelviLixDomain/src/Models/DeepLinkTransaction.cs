/*
 * A transaction that also carries the redirect URL key-value payload as one string.
 */
namespace BelviLix.Domain.Models
{
    public class DeepLinkTransaction : Transaction
    {
        public string RedirectUrlKeyValuePairsPayload { get; set; }
    }
}
