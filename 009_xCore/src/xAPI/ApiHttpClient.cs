/*
 * Adds the target Host and an alternate IP with its use flag, all of which only subclasses set.
 */
namespace xCore.xAPI;

public abstract class ApiHttpClient : ApiClient
{
    protected xGateway.eHost Host;
    private string _AlternateIP;

    private bool _UseAlternateIP;

    protected string AlternateIP
    {
        set => this._AlternateIP = value;
    }

    protected bool UseAlternateIP
    {
        set => this._UseAlternateIP = value;
    }
}
