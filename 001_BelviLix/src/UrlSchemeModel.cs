using System.Collections.Generic;

namespace BelviLix
{
    /// <summary>
    /// What the fast link says of the card reader (the kickstarter's UrlSchemeModel), and the names
    /// shown for the principals a link can return to.
    /// </summary>
    public class UrlSchemeModel
    {
        /// <summary>A link's principal to the name its screens show ("Return to ...").</summary>
        public static Dictionary<string, string> MapUrlToPrincipal { get; } = new Dictionary<string, string>();

        public UrlSchemeDevice device { get; set; }
    }

    public class UrlSchemeDevice
    {
        public string device_id { get; set; }
        public SelectionStage selectionStage { get; set; }
    }

    public enum SelectionStage
    {
        None,
        Bonded
    }
}
