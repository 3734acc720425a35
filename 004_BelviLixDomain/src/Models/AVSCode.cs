/*
 * Lists address-verification result codes; Unknown is zero, so it is what an unset value reads as.
 */
namespace BelviLix.Domain.Models
{
    public enum AVSCode
    {
        Unknown,
        YYY,
        NYZ,
        YNA,
        NNN,
        XXU,
        YYX,
        NYW,
        XXR,
        XXS,
        XXW,
        XXE,
        XXG,
        YYG,
        GGG,
        YGG,
        Y,
        Z,
        A,
        N,
        X,
        W,
        R,
        S
    }
}
