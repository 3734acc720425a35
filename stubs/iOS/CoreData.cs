// Stand-in for Xamarin.iOS's CoreData: 010's binding files import the namespace and use nothing from it.
namespace CoreData
{
	static class NamespaceMarker { }
}
