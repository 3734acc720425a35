using System.Runtime.CompilerServices;

namespace BelviLix.Domain.Args
{
    /// <summary>
    /// What the fast link's swipe screen sets on and reads of a card transaction's arguments before
    /// it runs: how the card is read and the options logged, the fields the screen fills (key,
    /// postback URL, EMV tags) and what it says of the app's software and device. The values are
    /// kept beside the arguments they were set on.
    /// </summary>
    public partial interface IBaseTransactionArgs
    {
        TransactionMethodType Method
        {
            get => TransactionArgsScreenValues.Of(this).Method;
            set => TransactionArgsScreenValues.Of(this).Method = value;
        }

        string Options
        {
            get => TransactionArgsScreenValues.Of(this).Options;
            set => TransactionArgsScreenValues.Of(this).Options = value;
        }

        TransactionFields Fields => TransactionArgsScreenValues.Of(this).Fields;

        TransactionSoftware Software => TransactionArgsScreenValues.Of(this).Software;
    }

    internal class TransactionArgsScreenValues
    {
        private static readonly ConditionalWeakTable<IBaseTransactionArgs, TransactionArgsScreenValues> values = new ConditionalWeakTable<IBaseTransactionArgs, TransactionArgsScreenValues>();

        public static TransactionArgsScreenValues Of(IBaseTransactionArgs args) => values.GetValue(args, _ => new TransactionArgsScreenValues());

        public TransactionMethodType Method { get; set; } = TransactionMethodType.BluetoothDevice;
        public string Options { get; set; }
        public TransactionFields Fields { get; } = new TransactionFields();
        public TransactionSoftware Software { get; } = new TransactionSoftware();
    }

    /// <summary>
    /// The fields a screen fills on a transaction: the key it runs under, where the gateway posts
    /// its result, the EMV tags sent.
    /// </summary>
    public class TransactionFields
    {
        public string PrincipalKey { get; set; }
        public string PostbackUrl { get; set; }
        public System.Collections.Generic.Dictionary<string, string> EmvTags;

        /// <summary>A field left blank is left out (null), so the gateway uses its default.</summary>
        public void LeaveDefaultsEmpty()
        {
            if (string.IsNullOrEmpty(PrincipalKey))
                PrincipalKey = null;
            if (string.IsNullOrEmpty(PostbackUrl))
                PostbackUrl = null;
        }
    }

    /// <summary>
    /// What a transaction says of the app that runs it: its first transaction since installed or
    /// updated, a change of reader the kickstarter registered, the device's position.
    /// </summary>
    public class TransactionSoftware
    {
        public bool IsFirstTransactionForVersionOfApp { get; set; }
        public bool? WasRegisteredWithKickstarterForDeviceChange { get; set; }
        public DeviceIntrusionData Intrusion { get; set; }
    }

    /// <summary>
    /// The device's position and time zone on a transaction's arguments.
    /// </summary>
    public class DeviceIntrusionData
    {
        public double OptionalDeviceLongitude { get; set; }
        public double OptionalDeviceLatitude { get; set; }
        public string OptionalTimeZone { get; set; }
    }

    public static class TransactionFieldText
    {
        public static string ValueOrEmptyString(this string value) => value ?? string.Empty;
    }
}
