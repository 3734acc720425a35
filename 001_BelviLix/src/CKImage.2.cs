/*
 * An Image subclass adding a write-only TintColor property whose setter ignores the assigned
 * color.
 */
namespace BelviLix
{
    public class CKImage : Image
    {
        public Color TintColor
        {
#pragma warning disable S1144, AV1311
            set { }
#pragma warning restore S1144, AV1311
        }

        public CKImage()
        {
        }
    }
}
