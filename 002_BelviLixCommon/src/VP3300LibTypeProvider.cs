using BelviLix.Common.CommandGenerator;
using BelviLix.Common.ResponseParser;
using BelviLix.Domain.Args;

namespace BelviLix.Common
{
    /// <summary>
    /// The VP3300 library's types as the SDK's custom UI makes them (CustomUIManager): the
    /// generators of the commands it sends the reader and the parsers of the reader's card data.
    /// </summary>
    public interface IVP3300LibTypeProvider
    {
        IVP3300CommandGenerator CreateCommandGenerator(ISDKTransactionArgs args);
        IVP3300CommandGenerator CreateCommandGenerator();
        INFCCommandGenerator CreateNFCCommandGenerator();
        IMsrResponseParser CreateMsrResponseParser();
        IMsrWithPinResponseParser CreateMsrWithPinResponseParser();
        IEmvResponseParser CreateEmvResponseParser();
    }

    public class VP3300LibTypeProvider : IVP3300LibTypeProvider
    {
        public IVP3300CommandGenerator CreateCommandGenerator(ISDKTransactionArgs args) => new VP3300CommandGenerator(args);

        /// <summary>A generator with no transaction: it makes the cancel command.</summary>
        public IVP3300CommandGenerator CreateCommandGenerator() => new VP3300CommandGenerator(null);

        public INFCCommandGenerator CreateNFCCommandGenerator() => new NFCCommandGenerator();

        public IMsrResponseParser CreateMsrResponseParser() => new MsrResponseParser();

        public IMsrWithPinResponseParser CreateMsrWithPinResponseParser() => new MsrWithPinResponseParser();

        public IEmvResponseParser CreateEmvResponseParser() => new EmvResponseParser();
    }
}
