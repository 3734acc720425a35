/*
 * Abstract root for API clients, holding the Timeout value that subclasses set.
 */
namespace xCore.xAPI;

public abstract class ApiClient
{
    protected int Timeout;
}
