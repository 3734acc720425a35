using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// This file (and the platform-specific additions) is needed because we can't control focus from the outside when
    /// using the NumericEntryBoxesComponent in mobile, since it's composed of 6 Entries with the Keyboard set as 
    /// Characters (instead of Chars).
    /// </summary>
    public class MFACodeEntry : Entry
    {
        public MFACodeEntry()
        {
        }
    }
}
