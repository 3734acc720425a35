// Stand-in for Xamarin.iOS's CoreFoundation: the namespace that 005 and the generated 013 binding import.
namespace CoreFoundation
{
	public class DispatchQueue
	{
		public static DispatchQueue MainQueue { get; } = new DispatchQueue ();
	}
}
