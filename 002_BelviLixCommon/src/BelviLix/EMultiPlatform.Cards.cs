using System.Collections.Generic;
using System.Linq;

namespace BelviLix
{
    public partial class MsrCardReaderEventArgs
    {
        /// <summary>A swipe's args made from its card (the chip read that fell back to a swipe).</summary>
        public MsrCardReaderEventArgs(MsrCard card) : this((string)null) => xMagstripeArgument = card?.CardTrackData;

        /// <summary>A swipe's args from a service that keeps no device name (iOS's IdTechCardReaderService).</summary>
        public MsrCardReaderEventArgs() : this((string)null) { }

        /// <summary>The swipe's card, as the swipe screens read it.</summary>
        public MsrCard MsrCard => new MsrCard(xMagstripeArgument);
    }

    public partial class EmvCardReaderEventArgs
    {
        /// <summary>A chip read's args from a service that keeps no device name (iOS's IdTechCardReaderService).</summary>
        public EmvCardReaderEventArgs() : this((string)null) { }

        /// <summary>The chip read's card, as the swipe screens read it: its tags, the secured ones first.</summary>
        public EmvCard EmvCard => new EmvCard(EncryptedTags?.Count > 0 ? EncryptedTags : UnencryptedTags);

        /// <summary>The tracks the chip read gives (its track 2 equivalent, tag 57), for a read that fell back to a swipe.</summary>
        public MsrCard MsrCard => new MsrCard(UnencryptedTags != null && UnencryptedTags.TryGetValue("57", out var track2) ? ";" + track2 + "?" : null);
    }

    /// <summary>A swiped card: its track data, and the two tracks in it.</summary>
    public class MsrCard
    {
        public MsrCard(string trackData)
        {
            CardTrackData = trackData;
            (Track1EncryptedData, Track2EncryptedData) = Tracks(trackData);
        }

        public string CardTrackData { get; }
        public string Track1EncryptedData { get; }
        public string Track2EncryptedData { get; }
        public string MagnePrint { get; }
        public string MagnePrintStatus { get; }
        public string ExtendedCardMake { get; }
        public string Ktb { get; }

        /// <summary>Track 1 (from '%' to its '?') and track 2 (from ';' to its '?') of a magstripe.</summary>
        public static (string track1, string track2) Tracks(string data)
        {
            if (string.IsNullOrEmpty(data))
                return (null, null);
            string Track(char start)
            {
                var from = data.IndexOf(start);
                if (from < 0)
                    return null;
                var to = data.IndexOf('?', from);
                return to < 0 ? data.Substring(from) : data.Substring(from, to - from + 1);
            }
            return (Track('%'), Track(';'));
        }
    }

    /// <summary>A chip card's read: its tags packed as tag, length and value (the secured data).</summary>
    public class EmvCard
    {
        public EmvCard(Dictionary<string, string> tags)
        {
            EmvSredData = tags == null ? null : string.Concat(tags.Select(tag => tag.Key + (tag.Value.Length / 2).ToString("X2") + tag.Value));
            EmvEncryptedBlock = EmvSredData;
        }

        public string EmvEncryptedBlock { get; }
        public string EmvSredData { get; }
        public string MagnePrint { get; }
        public string MagnePrintStatus { get; }
        public string ExtendedCardMake { get; }
        public string GroupId { get; }
        public string SessionId { get; }
        public string SequenceNumber { get; }
        public string Ktb { get; }
        public string Signature { get; }
        public string SoftwareConfigurationVersion { get; }
    }
}
