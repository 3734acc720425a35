// Stand-in for Xamarin.iOS's SystemConfiguration: 010's binding files import the namespace and use nothing from it.
namespace SystemConfiguration
{
	static class NamespaceMarker { }
}
