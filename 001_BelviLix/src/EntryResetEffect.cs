using Xamarin.Forms;

namespace BelviLix
{
    public class EntryResetEffect : RoutingEffect
    {
        /// <summary>
        /// Resolves to "Belvilix.EntryResetEffect"; renaming the class breaks the platform lookup.
        /// </summary>
        public EntryResetEffect() : base($"{EffectsBase.EffectsResolutionGroup}.{nameof(EntryResetEffect)}")
        {
        }
    }
}
