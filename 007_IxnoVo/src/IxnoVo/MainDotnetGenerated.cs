namespace IxnoVo
{
    /// <summary>The generated half of MainDotnet's export glue: the native side reaches the SDK through the adapter registered here.</summary>
    public static class MainDotnetGenerated
    {
        public static BelviLixiOSAdapter NativeAdapter { get; private set; }

        public static void CKSDK_RegisterNativeAdapter(BelviLixiOSAdapter adapter)
        {
            NativeAdapter = adapter;
        }
    }

    /// <summary>What MainDotnet registers for the native side.</summary>
    public class BelviLixiOSAdapter
    {
    }
}
