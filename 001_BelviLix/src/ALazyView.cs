using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Base of the lazy views (ILazyView): the view counts as loaded once LoadView has run.
    /// </summary>
    public abstract class ALazyView : ContentView, ILazyView
    {
        public Color AccentColor { get; set; }

        public bool IsLoaded { get; private set; }

        public virtual Task LoadView()
        {
            IsLoaded = true;
            return Task.CompletedTask;
        }
    }
}
