/*
 * Collects what a tap-to-phone operation returns: a TapToPhoneTransaction result, status and error
 * text, the amount as a double, a CommandType, and invoice, timestamp, serial number, useSUT and
 * encrypted payload as strings. Every value goes through a set-only property into a private field.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

using BelviLix.Common;
using BelviLix.Mobile.Common;
using BelviLix.Domain.Models;

namespace BelviLix.Domain.Models
{
    /// <summary>
    /// Tap to phone response
    /// </summary>
    public class TapToPhoneResponse
    {
        TapToPhoneTransaction result;
        string status;
        string error;
        double amount;
        /// <summary>
        /// The full name fixes CommandType to the one in BelviLix.Common, whatever other imported
        /// namespace might also declare that name.
        /// </summary>
        BelviLix.Common.CommandType command;
        string invoice;
        /// <summary>
        /// The timestamp stays a string, not a DateTime, so no parsing happens when it is set.
        /// </summary>
        string timeStamp;
        string serialNumber;
        string useSUT;
        string encryptedPayload;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TapToPhoneResponse() { }

        public TapToPhoneTransaction Result { [MethodImpl(MethodImplOptions.NoInlining)]set { result = value; } }
        public string Status { [MethodImpl(MethodImplOptions.NoInlining)]set { status = value; } }
        public string Error { [MethodImpl(MethodImplOptions.NoInlining)]set { error = value; } }
        public double Amount { [MethodImpl(MethodImplOptions.NoInlining)]set { amount = value; } }
        public BelviLix.Common.CommandType Command { [MethodImpl(MethodImplOptions.NoInlining)]set { command = value; } }
        public string Invoice { [MethodImpl(MethodImplOptions.NoInlining)]set { invoice = value; } }
        public string TimeStamp { [MethodImpl(MethodImplOptions.NoInlining)]set { timeStamp = value; } }
        public string SerialNumber { [MethodImpl(MethodImplOptions.NoInlining)]set { serialNumber = value; } }
        public string UseSUT { [MethodImpl(MethodImplOptions.NoInlining)]set { useSUT = value; } }
        public string EncryptedPayload { [MethodImpl(MethodImplOptions.NoInlining)]set { encryptedPayload = value; } }
    }
}
