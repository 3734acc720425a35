/*
 * Declares AIDLLogger, whose Log body is empty, and AIDLMetadata. The static ActionName field
 * supplies the intent action for StartAIDLService and stays null until something assigns it.
 */
using PaymentEngine;
using System.Web;
using xCore;
using System.Runtime.CompilerServices;
using BelviLix.Domain;
using BelviLix.Domain.Helpers;
using BelviLix.Domain.Models;
using BelviLix.SDK;
using BelviLix.SDK.Currency;
using BelviLix.SDK.ExtensionMethods;

namespace BelviLix.Common;

internal static class AIDLLogger
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void Log(ILogger logger, string prefix, string message, string callingMethod)
    {
    }
}

public class AIDLMetadata
{
    public static string ActionName;
}
