using System;
using BelviLix.Domain.Args;

namespace BelviLix.Common.CommandGenerator
{
    /// <summary>
    /// A command for the reader (IVP3300Manager.SendCommand): start the transaction of these args,
    /// or, with no args, cancel the running one.
    /// </summary>
    public class VP3300Payload
    {
        /// <summary>Seconds the reader waits for a card.</summary>
        public const int CardTimeout = 60;

        public VP3300Payload(ISDKTransactionArgs args) => Args = args;

        public ISDKTransactionArgs Args { get; }
    }

    public interface IVP3300CommandGenerator
    {
        VP3300Payload GenerateVP3300Payload();
        VP3300Payload GenerateVP3350Payload();
        VP3300Payload GenerateCancelPayload();
    }

    /// <summary>The commands of one transaction: the VP3300 and the VP3350 take the same start command.</summary>
    public class VP3300CommandGenerator : IVP3300CommandGenerator
    {
        private readonly ISDKTransactionArgs args;

        public VP3300CommandGenerator(ISDKTransactionArgs args) => this.args = args;

        public VP3300Payload GenerateVP3300Payload() => new VP3300Payload(args);

        public VP3300Payload GenerateVP3350Payload() => new VP3300Payload(args);

        public VP3300Payload GenerateCancelPayload() => new VP3300Payload(null);
    }

    public interface INFCCommandGenerator
    {
        string GetLCDandSetConfigurationPayload();
    }

    /// <summary>
    /// The VP3350's contactless (LCD and configuration) command. No file gives its bytes and the
    /// VP3300 has no such command, so asking for it is refused.
    /// </summary>
    public class NFCCommandGenerator : INFCCommandGenerator
    {
        public string GetLCDandSetConfigurationPayload() => throw new NotSupportedException("The VP3350's LCD and configuration command is not known here.");
    }
}
