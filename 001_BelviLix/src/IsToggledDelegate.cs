using System.Threading.Tasks;

namespace BelviLix
{
    public interface IsToggledDelegateProvider
    {
        IsToggledDelegate Delegate { get; }

        /// <summary>
        /// The binding context of the switch whose toggles the delegate handles; a provider that
        /// has no use for it keeps nothing.
        /// </summary>
        object IsToggledBindingContext { set { } }
    }

    /// <summary>
    /// Returns a task, so a handler can save the new toggle state before the switch settles.
    /// </summary>
    public delegate Task IsToggledDelegate(bool newValue);
}
