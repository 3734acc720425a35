/*
 * Holds the outcome of sending an SMS: a reference number, a status and an error text, each a
 * string stored through a set-only property with no getter.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using BelviLix.Domain.Models;

namespace BelviLix.Domain.Models
{
    public class SendSMSResponse
    {
        string refNum;
        string status;
        string error;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SendSMSResponse() { }

        public string RefNum { [MethodImpl(MethodImplOptions.NoInlining)]set { refNum = value; } }
        public string Status { [MethodImpl(MethodImplOptions.NoInlining)]set { status = value; } }
        public string Error { [MethodImpl(MethodImplOptions.NoInlining)]set { error = value; } }
    }
}
