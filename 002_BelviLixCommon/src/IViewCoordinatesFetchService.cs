namespace BelviLix.Common
{
    /// <summary>The platform's service that finds where a view lies on screen (the iOS one, iOSViewCoordinatesFetcher, has no members yet).</summary>
    public interface IViewCoordinatesFetchService
    {
    }
}
