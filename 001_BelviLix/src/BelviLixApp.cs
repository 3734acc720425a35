namespace BelviLix
{
    /// <summary>
    /// App-wide state of the card-reader pairing: the message shown while the reader is being
    /// located (set by the fast link's kickstarter).
    /// </summary>
    public static class BelviLixApp
    {
        public static string IVP3300Manager_Pairing_Message { get; set; }
    }
}
