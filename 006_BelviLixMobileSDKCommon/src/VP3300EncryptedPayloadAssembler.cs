namespace BelviLix.Mobile.SDK.Common
{
    /// <summary>
    /// Packs a swipe whose tracks the reader masked (encrypted) into the one string sent as the card's magstripe:
    /// the parsed reader fields in IParsedMsrData's order, separated by '|', so the encrypted tracks go with the
    /// KSN and serial number they were encrypted under.
    /// </summary>
    public static class VP3300EncryptedPayloadAssembler
    {
        public static string Assemble(IParsedMsrData data) => string.Join("|",
            data.SessionId, data.TrackStatus.ToString("X2"), data.KSN, data.SerialNumber,
            data.Track1, data.Track2, data.Track3, data.Track1Length, data.Track2Length, data.Track3Length,
            data.EncryptedTrack1, data.EncryptedTrack2, data.EncryptedTrack3,
            data.HashTrack1, data.HashTrack2, data.HashTrack3,
            data.CaptureEncryptType, data.CaptureEncodeType, data.RawCardData);
    }
}
