/*
 * Picks between a primary string and a fallback, both produced by delegates that run on each call.
 * The string constructor wraps fixed values in lambdas. Converting to string asks for the primary.
 */
using System;
namespace BelviLix
{
    public class TwoStringProperty
    {
        /// <summary>
        /// Called on every read, so a producer can return a different value each time.
        /// </summary>
        private readonly Func<string> MaybeProducer;
        private readonly Func<string> DefaultValue;

        public TwoStringProperty(Func<string> _maybeProducer, Func<string> defaultValue)
        {
            MaybeProducer = _maybeProducer;
            DefaultValue = defaultValue;
        }

        public TwoStringProperty(string maybeValue, string defaultValue) : this(() => maybeValue, () => defaultValue)
        {
        }

        /// <summary>
        /// The primary text when asked for and non-empty, else the fallback.
        /// </summary>
        public string GetLabelText(bool useMaybe)
        {
            // With useMaybe false the primary producer is never called.
            var maybe = useMaybe ? MaybeProducer?.Invoke() : null;
            // For example, a primary of "  " is whitespace, so the fallback is returned instead.
            return string.IsNullOrWhiteSpace(maybe) ? DefaultValue?.Invoke() : maybe;
        }

        /// <summary>
        /// A null TwoStringProperty converts to a null string instead of throwing.
        /// </summary>
        public static implicit operator string(TwoStringProperty property) => property?.GetLabelText(true);
    }
}
