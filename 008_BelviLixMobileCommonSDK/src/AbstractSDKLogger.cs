/*
 * Formats exception and plain-message log entries with the caller's member name and source line,
 * then hands the finished text to sinks that derived classes supply. The public methods build the
 * text, and subclasses only decide where it goes.
 */
using BelviLix.Common;
using System;
using System.Runtime.CompilerServices;
using System.Text;

namespace BelviLix.Mobile.Common.SDK;

public abstract class AbstractSDKLogger : ILogger
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LogError(Exception ex, [CallerMemberName] string callingMethod = "", [CallerLineNumber] int lineNumber = -1)
    {
        // The compiler fills in callingMethod and lineNumber from the call site, so -1 appears
        // only if a caller passes it explicitly.
        var builder = new StringBuilder(256);
        builder.AppendLine($"Error in : '{callingMethod},'  Line Number: '{lineNumber}'");
        builder.AppendLine($"Message: '{ex.Message},'");
        // With no inner exception this still appends an empty line, so every error entry has the
        // same four lines.
        builder.AppendLine(ex.InnerException == null ? string.Empty : $"InnerException: '{ex.InnerException},'");
        builder.AppendLine($"StackTrace: '{ex.StackTrace}'");
        ExecuteLogError(builder.ToString());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LogMessage(string message, [CallerMemberName] string callingMethod = "", [CallerLineNumber] int lineNumber = -1)
    {
        var builder = new StringBuilder(256);
        builder.AppendLine($"Error in : '{callingMethod},'  Line Number: '{lineNumber}'");
        builder.AppendLine($"Message: '{message}'");
        ExecuteLogMessage(builder.ToString());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected abstract void ExecuteLogError(string message);

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected abstract void ExecuteLogMessage(string message);
}
