/*
 * Wraps one string. The constructor stores it as given through a write-only setter, without
 * trimming or checking it.
 */
using System.Runtime.CompilerServices;

namespace BelviLix.Mobile.Data.Model
{
    public class CleanString
    {
        private string stringValue;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CleanString(string value)
        {
            Value = value;
        }

        public string Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => stringValue = value;
        }
    }
}
