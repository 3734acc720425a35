/*
 * Declares MauiProgram as a static class with no members.
 */
using Microsoft.Extensions.Logging;
using System.Runtime.CompilerServices;

namespace BelviLix.Mobile.Common.SDK
{
    public static class MauiProgram
    {
        
    }
}
