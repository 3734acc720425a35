using System.Collections.Generic;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Looks up a text by its key in a string resource dictionary; the key itself when it holds none.
    /// </summary>
    public class I18NManager
    {
        public static I18NManager Instance { get; } = new I18NManager();

        public string GetString(string key, Dictionary<object, object> strings)
        {
            if (strings != null && strings.TryGetValue(key, out var value) && value is string text)
                return text;
            return key;
        }
    }

    /// <summary>
    /// The running application's resources.
    /// </summary>
    public static class ApplicationResourcesProvider
    {
        public static ApplicationResources ParentApplicationResourceDictionary { get; } = new ApplicationResources();
    }

    /// <summary>
    /// Reads a resource of the running application by key; null when there is none.
    /// </summary>
    public class ApplicationResources
    {
        public object this[string key] =>
            Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var value) ? value : null;
    }
}
