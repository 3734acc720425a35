/*
 * SDKiOSServices subclass reached through a static Instance property, since its constructor is
 * private.
 */
using BelviLix.Common;

namespace IxnoVo;

public class ObjectiveCSDKiOSServices : SDKiOSServices
{
    private static SDKiOSServices _instance;

    public static SDKiOSServices Instance { get; }

    private ObjectiveCSDKiOSServices()
    {
    }
}
