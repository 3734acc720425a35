/*
 * Returns the Page for a given BaseViewModel instance.
 */
using Xamarin.Forms;

namespace BelviLix
{

    public interface IPageResolver
	{ 
		Page Resolve<T>(T vm) where T : BaseViewModel;
	}
}
