/*
 * Entry subtype with no added behavior; the empty constructor keeps the default Entry setup.
 */
#nullable disable

namespace BelviLix
{
    public class MFACodeEntry : global::Microsoft.Maui.Controls.Entry
    {
        public MFACodeEntry()
        {
        }
    }
}
