using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The selector's underline and colour state, as in CKSelector.
    /// </summary>
    public partial class CKSelector2
    {
        private bool _drawUnderline;
        private Color _underlineColor;
        private double _underlineSpacing;
        private Color _backgroundColorDisabled;
        private Color _cachedBackgroundColor;
    }
}
