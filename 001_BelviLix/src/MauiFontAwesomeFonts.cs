namespace BelviLix
{
    /// <summary>
    /// The Font Awesome icon font the later screens set on their navigation bar text, and its
    /// small size.
    /// </summary>
    public static class MauiFontAwesomeFonts
    {
        public const string FONTAWESOME_SOLID = "FontAwesomeSolid";

        public const double SMALL_SIZE = 14;

        // the left arrow glyph (ApplyingFilterViewModel's nav-bar icon)
        public const string ARROW_LEFT = "\uf060";
    }
}
