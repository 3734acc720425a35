/*
 * Cardholder verification outcome: none, signature or online PIN, numbered zero to two.
 */
namespace BelviLix
{
    public enum CVMResult
    {
        NoCVM = 0,
        Signature = 1,
        OnlinePin = 2
    }
}
