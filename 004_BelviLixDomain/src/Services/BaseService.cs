/*
 * Base class for domain services. It holds an optional logger and forwards error and message logs
 * to it, passing the caller's member name and line number, which the compiler fills in through the
 * caller-info attributes. It also merges several key/value option collections into one, with later
 * collections overriding earlier ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using BelviLix.Common;

namespace BelviLix.Domain.Services
{
    public class BaseService
    {
        /// <summary>
        /// May be null; both logging helpers use a null-conditional call, so a service built
        /// without a logger logs nothing.
        /// </summary>
        protected ILogger Logger { get; }

        public BaseService(ILogger logger)
        {
            Logger = logger;
        }

        public void LogError(Exception ex, [CallerMemberName] string callingMethod = "unknown method", [CallerLineNumber] int lineNumber = -1)
        {
            Logger?.LogError(ex, callingMethod, lineNumber);
        }

        public void LogMessage(string message, [CallerMemberName] string callingMethod = "unknown method", [CallerLineNumber] int lineNumber = -1)
        {
            Logger?.LogMessage(message, callingMethod, lineNumber);
        }

        /// <summary>
        /// Later collections win on duplicate keys; a key repeated across inputs takes the value
        /// from the last collection that holds it.
        /// </summary>
        protected bool TryMergeOptions(out ICollection<KeyValuePair<string, string>> merged, params ICollection<KeyValuePair<string, string>>[] options)
        {
            merged = null;

            // With no collections passed, merged stays null and the method returns false.
            if (options.Any())
            {
                if (options.Length == 1)
                {
                    // A single collection is returned as the same instance without merging, so any
                    // duplicate keys inside it are kept.
                    merged = options[0];
                    return true;
                }

                var last = options[0];
                for (int i = 1, l = options.Length; i < l; i++)
                {
                    var option = options[i];

                    // Each pass concatenates the running result with the next collection and keeps
                    // the last value per key, so {a:1,b:2} followed by {a:3} gives {a:3,b:2}; from
                    // the first pass on, the result is a Dictionary.
                    last = last
                      .Concat(option)
                      .GroupBy(kvp => kvp.Key)
                      .ToDictionary(g => g.Key, g => g.Last().Value);
                }

                merged = last;
                return true;

            }

            return false;
        }
    }
}
