using System.Threading.Tasks;

namespace BelviLix
{
    public interface IsToggledDelegateProvider
    {
        IsToggledDelegate Delegate { get; }
    }

    /// <summary>
    /// Returns a task, so a handler can save the new toggle state before the switch settles.
    /// </summary>
    public delegate Task IsToggledDelegate(bool newValue);
}
