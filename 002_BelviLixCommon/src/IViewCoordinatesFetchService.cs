namespace BelviLix.Common
{
    /// <summary>
    /// The platform's service that finds where a view is on the screen (005's
    /// iOSViewCoordinatesFetcher on iOS); its callers call no member of it yet.
    /// </summary>
    public interface IViewCoordinatesFetchService
    {
    }
}
