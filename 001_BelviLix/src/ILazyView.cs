/*
 * A view whose content LoadView loads on demand, with IsLoaded telling whether that has happened.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix
{
	public interface ILazyView
	{
        View Content { get; set; }
        Color AccentColor { get; }

        bool IsLoaded { get; }

        Task LoadView();
    }
}
