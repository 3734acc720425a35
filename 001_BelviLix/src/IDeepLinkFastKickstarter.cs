using System;
using BelviLix.Common;

namespace BelviLix
{
    /// <summary>
    /// Starts the fast deep link's flow (DeepLinkFastKickstarter): checks the link, connects the card
    /// reader it names, and tells the screens each new set of link parameters.
    /// </summary>
    public interface IDeepLinkFastKickstarter
    {
        event Action<DeepLinkFastParameters> OnNewDeepLinkParameters;
    }
}
