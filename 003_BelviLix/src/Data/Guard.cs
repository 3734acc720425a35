/*
 * Static checks that throw when a value breaks a rule, so callers can validate in one line. The
 * fixed checks throw ArgumentException or NullReferenceException. The generic ThrowIf and ThrowIn
 * methods build an exception of type T through Activator.CreateInstance, passing the message as
 * the single constructor argument, so T needs a constructor taking a string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelviLix.Data
{
    /// <summary>
    /// Throws exception if input is not valid
    /// </summary>
    public static class Guard
    {
        public static void Double(double val, System.Func<double, bool> validator)
        {
            // The sense is inverted: the validator describes the bad case, so a true result
            // throws. For example, Guard.Double(x, v => v < 0) rejects -1.5.
            if (validator(val)) throw new ArgumentException($"double number");
        }

        public static void NotNull(object val)
        {
            // The message is the literal text "val", because nameof names this parameter, not the
            // caller's variable.
            if (val == null) throw new NullReferenceException(nameof(val));
        }

        public static void IsNullOrWhiteSpace(string input)
        {
            if (string.IsNullOrWhiteSpace(input)) throw new ArgumentException($"input empty, null or pure whitespace");
        }

        public static void EmptyCollection<T>(ICollection<T> input)
        {
            // A null input reaches Any, which throws ArgumentNullException rather than this
            // method's ArgumentException.
            if (!input.Any()) throw new ArgumentException($"input empty, null or pure whitespace");
        }


        public static void DelegateGuardTo(IGuardProvider guardProvider)
        {
            // A null provider fails the same way as one whose Guard returns false. Short-circuit
            // || keeps Guard from being called on null.
            if (guardProvider == null || (!guardProvider.Guard())) throw new ArgumentException($"guard failed");
        }

        public static void PositiveNumber(double number)
        {
            if (number <= 0) throw new ArgumentException($"number is negative or 0");
        }

        public static void ThrowIfNull<T>(object obj, string message)
            where T: System.Exception
        {
            if (obj == null)
            {
                throw (T)Activator.CreateInstance(typeof(T), message);
            }
        }

        public static void ThrowIfInvalid<T>(string principalxKey, string message)
            where T : System.Exception
        {
            if (String.IsNullOrWhiteSpace(principalxKey))
            {
                throw (T)Activator.CreateInstance(typeof(T), message);
            }
        }

        /// <summary>
        /// T has no Exception constraint here. The cast checks it only at runtime, when predicate
        /// is true.
        /// </summary>
        public static void ThrowIfTrue<T>(bool predicate, string message)
        {
            if (predicate)
            {
                throw (Exception)Activator.CreateInstance(typeof(T), message);
            }
        }

        /// <summary>
        /// None of these three methods reads the build flags; each throws whenever predicate is
        /// true.
        /// </summary>
        public static void ThrowInNonRelease<T>(bool predicate, string message = null)
        {
            if (predicate)
            {
                throw (Exception)Activator.CreateInstance(typeof(T), message);
            }
        }
        /// <summary>
        /// Always throws, since it forwards true.
        /// </summary>
        public static void ThrowInNonRelease<T>(string message = null)
        {
            ThrowInNonRelease<T>(true, message);
        }

        public static void ThrowInDebug<T>(bool predicate = true, string message = null)
        {
            if (predicate)
            {
                throw (Exception)Activator.CreateInstance(typeof(T), message);
            }
        }
    }
}
