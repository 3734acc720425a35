// Stand-in for Xamarin.iOS's Security: 010's binding files import the namespace and use nothing from it.
namespace Security
{
	static class NamespaceMarker { }
}
