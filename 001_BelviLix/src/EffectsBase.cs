/*
 * Supplies the resolution group name that routing effects put in front of their effect names.
 */
namespace BelviLix
{
    public class EffectsBase
    {
        public const string EffectsResolutionGroup = "Belvilix";

        public EffectsBase()
        {
        }
    }
}
