// Stand-in for Xamarin.iOS's CoreMedia: the generated 013 binding imports the namespace and uses nothing from it.
namespace CoreMedia
{
	static class NamespaceMarker { }
}
