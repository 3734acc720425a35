/*
 * Request fields for listing settings, each null until it is set.
 */
namespace xCore.xAPI.xPECloudSettings;

public class ListSettingsRequest : IApiRequest
{
    public string xKey = null;
    public string xSoftwareName = null;
    public string xSoftwareVersion = null;
    
}
