using System.Collections.Generic;
using System.Linq;

namespace BelviLix
{
    /// <summary>
    /// A read card in the shape the VP3300 screens take it (e.MsrCard, e.EmvCard): a swipe's
    /// tracks, read from the magstripe text the reader gave.
    /// </summary>
    public partial class MsrCardReaderEventArgs
    {
        public MsrCardReaderEventArgs(MsrCard card)
            : base(null)
        {
            xMagstripeArgument = card?.CardTrackData;
        }

        public MsrCard MsrCard => MsrCard.FromMagstripe(xMagstripeArgument);
    }

    public partial class EmvCardReaderEventArgs
    {
        /// <summary>The card's stripe, when the reader fell back to reading it (its track 2 equivalent data).</summary>
        public MsrCard MsrCard => MsrCard.FromMagstripe(Tag("57"));

        public EmvCard EmvCard => new EmvCard
        {
            EmvSredData = string.Concat((UnencryptedTags ?? new Dictionary<string, string>()).Select(tag => tag.Key + tag.Value)),
            EmvEncryptedBlock = string.Concat((EncryptedTags ?? new Dictionary<string, string>()).Select(tag => tag.Key + tag.Value))
        };

        private string Tag(string name) => UnencryptedTags != null && UnencryptedTags.TryGetValue(name, out var value) ? value : null;
    }

    /// <summary>
    /// A swiped card: its whole track data and its two tracks (as the reader gave them: this
    /// reader sends no encrypted tracks or MagnePrint).
    /// </summary>
    public class MsrCard
    {
        public string CardTrackData { get; set; }
        public string Track1EncryptedData { get; set; }
        public string Track2EncryptedData { get; set; }
        public string MagnePrint { get; set; }
        public string MagnePrintStatus { get; set; }
        public string ExtendedCardMake { get; set; }
        public string Ktb { get; set; }

        /// <summary>Track 1 runs to its end sentinel '?', track 2 follows.</summary>
        public static MsrCard FromMagstripe(string magstripe)
        {
            var end = magstripe?.IndexOf('?') ?? -1;
            return new MsrCard
            {
                CardTrackData = magstripe,
                Track1EncryptedData = end < 0 ? magstripe : magstripe.Substring(0, end + 1),
                Track2EncryptedData = end < 0 ? null : magstripe.Substring(end + 1)
            };
        }
    }

    /// <summary>
    /// A chip card's read: its secured (SRED) data and encrypted block, with the reader's session
    /// values.
    /// </summary>
    public class EmvCard
    {
        public string EmvEncryptedBlock { get; set; }
        public string EmvSredData { get; set; }
        public string MagnePrint { get; set; }
        public string MagnePrintStatus { get; set; }
        public string ExtendedCardMake { get; set; }
        public string GroupId { get; set; }
        public string SessionId { get; set; }
        public string SequenceNumber { get; set; }
        public string Ktb { get; set; }
        public string Signature { get; set; }
        public string SoftwareConfigurationVersion { get; set; }
    }
}
