namespace BelviLix.Common
{
    /// <summary>
    /// The software name and version sent to the gateway with each request.
    /// </summary>
    public interface IGatewayMetadataService
    {
        string xSoftwareName { get; }
        string xVersion { get; }
    }
}
