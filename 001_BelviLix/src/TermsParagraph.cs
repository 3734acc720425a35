using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// A write-only holder for one terms paragraph. Its setters store values that nothing in this
    /// class reads back, and there are no getters to bind to.
    /// </summary>
    public class TermsParagraph
    {
        /// <summary>
        /// Defaults remain 0 and null until the view model sets them, and it always sets exactly
        /// one of _content or _formattedContent.
        /// </summary>
        int ordinal = 0;
        string title = null;
        string _content = null;
        FormattedString _formattedContent = null;

        public int Ordinal { set => ordinal = value; }

        public string Title { set => title = value; }

        public string Content { set => _content = value; }

        public FormattedString FormattedContent { set => _formattedContent = value; }
    }
}
