namespace BelviLix.Common
{
    /// <summary>
    /// The app's JSON service (JSONService.Instance); no caller uses a member of it.
    /// </summary>
    public interface IJSONService
    {
    }
}
