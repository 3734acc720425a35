/*
 * Label subclass whose empty constructor adds nothing beyond Label.
 */
namespace BelviLix
{
    public class AutoFontSizeLabel : Label
    {
        public AutoFontSizeLabel()
        {
        }
    }
}
