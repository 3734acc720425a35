/*
 * Lists what a key is described as being for; Software is the default.
 */
namespace BelviLix.Domain.Models
{
    public enum KeyDescriptionType
    {
        Software,
        Store,
        Website,
        Other
    }
}
