namespace BelviLix.Common
{
    /// <summary>Ends the running application (the platform implements it).</summary>
    public interface ICloseApplicationService
    {
        void CloseApplication();
    }
}
