/*
 * Holds one parsed MSR read: for each of tracks 1 to 3 its plain text, length, encrypted form and
 * hash, plus session id, KSN, serial number, a byte-wide track status, capture encryption and
 * encoding types, and the raw card data.
 */
namespace BelviLix.Mobile.SDK.Common
{
    public interface IParsedMsrData
    {
        string SessionId { get; set; }

        byte TrackStatus { get; set; }

        string KSN { get; set; }

        string SerialNumber { get; set; }

        string Track1 { get; set; }

        string Track2 { get; set; }

        string Track3 { get; set; }

        int Track1Length { get; set; }

        int Track2Length { get; set; }

        int Track3Length { get; set; }

        string EncryptedTrack1 { get; set; }

        string EncryptedTrack2 { get; set; }

        string EncryptedTrack3 { get; set; }

        string HashTrack1 { get; set; }

        string HashTrack2 { get; set; }

        string HashTrack3 { get; set; }

        string CaptureEncryptType { get; set; }

        string CaptureEncodeType { get; set; }

        string RawCardData { get; set; }
    }
}
