namespace BelviLix.Helpers.Extensions
{
    public static class TextValueExtensions
    {
        /// <summary>
        /// The app's text (Strings) under this key; the key itself where there is none.
        /// </summary>
        public static string GetTextValue(this string key) => Strings.ResourceManager.GetString(key, Strings.Culture) ?? key;
    }
}
