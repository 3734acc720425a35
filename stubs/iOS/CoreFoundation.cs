// Stand-in for Xamarin.iOS's CoreFoundation: the namespace that 005 and the generated 013 binding import, and the
// native-string helpers 010's generated classes call.
namespace CoreFoundation
{
	public class DispatchQueue
	{
		public static DispatchQueue MainQueue { get; } = new DispatchQueue ();
	}

	/// <summary>Strings passed to and from native code: there is no native string here, so a handle reads as no string.</summary>
	public static class CFString
	{
		public static string FromHandle (System.IntPtr handle) => null;
		public static System.IntPtr CreateNative (string value) => System.IntPtr.Zero;
		public static void ReleaseNative (System.IntPtr handle) { }
	}
}
