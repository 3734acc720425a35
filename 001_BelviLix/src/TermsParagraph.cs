using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// A holder for one terms paragraph. Its properties store values that views can read
    /// back and bind to.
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

        public int Ordinal { get => ordinal; set => ordinal = value; }

        public string Title { get => title; set => title = value; }

        public string Content { get => _content; set => _content = value; }

        public FormattedString FormattedContent { get => _formattedContent; set => _formattedContent = value; }
    }
}
