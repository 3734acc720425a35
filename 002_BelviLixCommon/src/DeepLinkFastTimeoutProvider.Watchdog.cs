using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace BelviLix.Common;

/// <summary>
/// The watchdog over the fast link's wait: it runs from Start (or the screen's appearing) until
/// stopped, and has run out once Timeout has passed while it ran.
/// </summary>
public partial class DeepLinkFastTimeoutProvider
{
    private readonly Stopwatch watch = new Stopwatch();

    public TimeSpan TimeoutTicks => TimeSpan.FromMilliseconds(Timeout);

    public void Start() => watch.Restart();

    public Task OnAppearing()
    {
        Start();
        return Task.CompletedTask;
    }

    public bool Update(bool stop = false)
    {
        var inTime = !watch.IsRunning || watch.Elapsed < TimeoutTicks;
        if (stop)
            watch.Stop();
        return inTime;
    }

    public void Dispose() => watch.Reset();

    public Task DisposeAsync()
    {
        Dispose();
        return Task.CompletedTask;
    }
}
