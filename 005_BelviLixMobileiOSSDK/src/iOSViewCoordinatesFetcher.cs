using BelviLix.Common;
using CoreGraphics;

namespace BelviLix.Mobile.iOS.SDK
{
    /// <summary>
    /// Implementation for iOS of <see cref="IViewCoordinatesFetchService"/>
    /// </summary>
    public class iOSViewCoordinatesFetcher
        : IViewCoordinatesFetchService
    { }
}
