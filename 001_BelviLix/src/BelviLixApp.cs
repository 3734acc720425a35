namespace BelviLix
{
    /// <summary>
    /// App-wide state of the card-reader pairing: the message shown while the reader is being
    /// located (set by the fast link's kickstarter).
    /// </summary>
    public static class BelviLixApp
    {
        public static string IVP3300Manager_Pairing_Message { get; set; }

        /// <summary>True while a swipe screen exists (AbstractVP3300ViewModel: one at a time).</summary>
        public static bool Instance { get; set; }

        /// <summary>The amount the swipe screen charges, as last entered.</summary>
        public static double Amount { get; set; }

        /// <summary>The nav bar hides its reader icon while a card's transaction runs.</summary>
        public static bool NavBarHideIcon { get; set; }
    }
}
