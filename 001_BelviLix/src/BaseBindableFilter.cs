using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// One row of a filter list; the expanded row hands its entry to the filter to set it up.
    /// </summary>
    public abstract class BaseBindableFilter : BaseViewModel
    {
        public abstract void SetBehavior(Entry entry);
    }
}
