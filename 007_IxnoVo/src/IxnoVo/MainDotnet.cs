/*
 * Entry point that registers a new BelviLixiOSAdapter through the generated native adapter hook.
 */
namespace IxnoVo;

public class MainDotnet
{
    private static void Main(string[] args)
    {
        MainDotnetGenerated.CKSDK_RegisterNativeAdapter(new BelviLixiOSAdapter());
    }
}
