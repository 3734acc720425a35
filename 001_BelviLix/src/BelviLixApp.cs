namespace BelviLix
{
    /// <summary>
    /// App-wide state of the card reader's screens: the message shown while the reader is being
    /// located (set by the fast link's kickstarter), whether a VP3300 screen exists, whether the
    /// nav bar hides its icon, and the amount a card read is charged.
    /// </summary>
    public static class BelviLixApp
    {
        public static string IVP3300Manager_Pairing_Message { get; set; }

        public static bool Instance { get; set; }

        public static bool NavBarHideIcon { get; set; }

        public static double Amount { get; set; }
    }
}
