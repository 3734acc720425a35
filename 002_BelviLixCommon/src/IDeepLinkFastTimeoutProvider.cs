using System;
using System.Threading.Tasks;

namespace BelviLix.Common;

/// <summary>
/// How long the fast deep link waits for its card reader (DeepLinkFastTimeoutProvider), and the
/// watchdog the fast swipe screen runs over that time: started when the screen appears, asked
/// whether it has run out, stopped.
/// </summary>
public interface IDeepLinkFastTimeoutProvider
{
    int Timeout { get; }

    TimeSpan TimeoutTicks { get; }

    void Start();

    Task OnAppearing();

    /// <summary>False once the time has run out; stop ends the watchdog.</summary>
    bool Update(bool stop = false);

    void Dispose();

    Task DisposeAsync();
}
