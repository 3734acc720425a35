/*
 * Request for saving settings, with the same shape as LoadSettingsRequest plus an xSettings
 * dictionary that defaults to null.
 */
namespace xCore.xAPI.xPECloudSettings;

public class SaveSettingsRequest : IApiRequest
{
    private string SoftwareNameValue;
    private string ClientNameValue;
    private string UserNameValue;
    public string xKey = null;
    public string xSoftwareVersion = null;
    public solvodexDictionary xSettings = null;

    public string xUserName
    {
        set => this.UserNameValue = value;
    }

    public string xClientName
    {
        set => this.ClientNameValue = value;
    }

    public string xSoftwareName
    {
        set => this.SoftwareNameValue = value;
    }
}
