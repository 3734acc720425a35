/*
 * The default constructor targets the API host with a timeout of 300. The static-IP constructor
 * sets the alternate IP and its flag instead, also with a timeout of 300, and leaves Host at its
 * default.
 */
namespace xCore.xAPI.xPECloudSettings;

public class PaymentEngineCloudSettingClient : ApiHttpClient
{
    public PaymentEngineCloudSettingClient()
    {
        this.Host = xGateway.eHost.API;
        this.Timeout = 300;
    }

    public PaymentEngineCloudSettingClient(string staticIP)
    {
        this.AlternateIP = staticIP;
        this.UseAlternateIP = true;
        this.Timeout = 300;
    }
}
