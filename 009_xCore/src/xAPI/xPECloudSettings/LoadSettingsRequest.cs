/*
 * Request for loading settings: the key and version are public fields, while the user, client and
 * software names go through setter-only properties into private fields.
 */
namespace xCore.xAPI.xPECloudSettings;

public class LoadSettingsRequest : IApiRequest
{
    private string SoftwareNameValue;
    private string ClientNameValue;
    private string UserNameValue;
    public string xKey = null;
    public string xSoftwareVersion = null;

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
