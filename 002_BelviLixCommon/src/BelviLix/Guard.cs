/*
 * Throws exceptions when argument checks fail, building the exception type given as T through
 * Activator. The Predicated group first checks the compile-time Environment constants, so in
 * release builds those calls do nothing. Debug-only throws can replace a broad T with
 * InvalidDomainStateException.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using DomainException = BelviLix.Domain.Exceptions.InvalidDomainStateException;

namespace BelviLix
{
    public static class Guard
    {
        #region Normal

        /// <summary>
        /// The message always says 'val', because nameof takes the parameter's own name and not the
        /// caller's.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void NotNull(object? val) => ThrowIfNull<ArgumentNullException>(val, $"'{nameof(val)}' cannot be null");

        /// <summary>
        /// Throws instead of returning a result. For example, "  " gives "'input' is null or
        /// whitespace - Value: '  '", and null gives "Value: null".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void IsNullOrWhiteSpace(string? input) => ThrowIfTrue<ArgumentException>(string.IsNullOrWhiteSpace(input),
                                                                                      $"'{nameof(input)}' is null or whitespace - Value: {(input is null ? "null" : $"'{input}'")}");

        /// <summary>
        /// Throws only when Count is 0. A null collection throws NullReferenceException when Count
        /// is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EmptyCollection<T>(ICollection<T> input) => ThrowIfTrue<ArgumentException>(input.Count == 0, $"'{nameof(input)}' has 0 elements");

        /// <summary>
        /// T needs a public constructor that takes a string, or Activator throws
        /// MissingMethodException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ThrowIfNull<T>(object? obj, string message)
            where T : Exception
        {
            if (obj is null)
            {
                throw (T)Activator.CreateInstance(typeof(T), message)!;
            }
        }

        /// <summary>
        /// T has no constraint, so a type that is not an Exception fails at the cast with
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ThrowIfTrue<T>(bool predicate, string message)
        {
            if (predicate)
            {
                // This type is built through its int constructor with int.MaxValue, so the message
                // is dropped.
                if (typeof(T) == typeof(NetworkInformationException))
                {
                    throw (Exception)Activator.CreateInstance(typeof(T), int.MaxValue)!;
                }
                else
                {
                    throw (Exception)Activator.CreateInstance(typeof(T), message)!;
                }
            }
        }

        #endregion

        #region Predicated

        /// <summary>
        /// IsNotRelease equals IsDebug, so this checks only in debug builds. A null message is
        /// passed on as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ThrowInNonRelease<T>(bool predicate, string? message = null)
        {
            if (Environment.IsNotRelease)
            {
                ThrowIfTrue<T>(predicate, message!);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ThrowInNonRelease<T>(string? message = null)
        {
            if (Environment.IsNotRelease)
            {
                ThrowIfTrue<T>(predicate: true, message!);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ThrowInDebug<T>(bool predicate = true, string? message = null)
        {
            if (Environment.IsDebug)
            {
                ThrowIfTrue<T>(predicate, message!);
            }
        }

        /// <summary>
        /// Throws the given instance as it is, keeping any data the caller put into it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ThrowInDebug<T>(T exception)
            where T : Exception
        {
            if (Environment.IsDebug)
            {
                throw exception;
            }
        }

        /// <summary>
        /// If T is assignable from InvalidDomainStateException, for example T = Exception, that
        /// domain exception is thrown instead of T. Other types of T are thrown directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ThrowInDebug<T>(string? message = null)
        {
            if (!Environment.IsDebug)
            {
                return;
            }

            // ReSharper disable once ConditionIsAlwaysTrueOrFalse
            var typeArgIsNotStronglyTypedException = typeof(T).IsAssignableFrom(typeof(DomainException));

            if (typeArgIsNotStronglyTypedException)
            {
                ThrowInNonRelease<DomainException>(typeArgIsNotStronglyTypedException, message);
            }
            else
            {
                ThrowIfTrue<T>(predicate: true, message!);
            }
        }

        #endregion Predicated
    }
}
