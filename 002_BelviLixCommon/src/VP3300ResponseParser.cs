namespace BelviLix.Common.ResponseParser
{
    // The parsers of the reader's card data (IVP3300LibTypeProvider); the custom UI logs them.
    public interface IMsrResponseParser { }

    public interface IMsrWithPinResponseParser { }

    public interface IEmvResponseParser { }

    public class MsrResponseParser : IMsrResponseParser { }

    public class MsrWithPinResponseParser : IMsrWithPinResponseParser { }

    public class EmvResponseParser : IEmvResponseParser
    {
        /// <summary>
        /// The report an EMV payload (EmvCardReaderEventArgs.Payload, tag-length-value hex text)
        /// is: none when there is none, the success report when the card gave its application
        /// cryptogram (tag 9F26), else a failure.
        /// </summary>
        public static CommandType GetCommandType(string payload)
        {
            if (string.IsNullOrWhiteSpace(payload))
                return CommandType.None;
            return payload.ToUpperInvariant().Contains("9F26") ? CommandType.SUCCESS_REPORT : CommandType.TRANS_FAILURE;
        }
    }
}
