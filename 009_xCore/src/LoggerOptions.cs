/*
 * Holds process-wide logging settings in static fields that are written through setter-only
 * properties, which expose no getter. SetOptions sets the description, the log callback and the
 * set of generic method names together, while UserId and Username are assigned separately.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace xCore
{
    public class LoggerOptions
    {
        private static string _DefaultLogActionDescription;
        public static string DefaultLogActionDescription
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _DefaultLogActionDescription = value;
            }
        }

        /// <summary>
        /// Stored as given; null is accepted and simply replaces any earlier callback.
        /// </summary>
        private static Action<string, string, decimal, StackTrace, int> _DefaultLogAction;
        public static Action<string, string, decimal, StackTrace, int> DefaultLogAction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _DefaultLogAction = value;
            }
        }

        private static System.Collections.Generic.HashSet<string> _GenericMethods;
        public static System.Collections.Generic.HashSet<string> GenericMethods
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _GenericMethods = value;
            }
        }

        /// <summary>
        /// UserId and Username are not touched by SetOptions, so they keep whatever was last
        /// assigned.
        /// </summary>
        private static int _UserId;
        public static int UserId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _UserId = value;
            }
        }

        private static string _Username;
        public static string Username
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Username = value;
            }
        }

        /// <summary>
        /// Each call replaces all three settings it covers; passing null or an empty array sets
        /// GenericMethods to null rather than to an empty set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetOptions(string defaultLogActionDescription, Action<string,string,decimal,StackTrace,int> defaultLogAction, string[] genericMethods)
        {
            DefaultLogActionDescription = defaultLogActionDescription;
            DefaultLogAction = defaultLogAction;
            if (genericMethods != null && genericMethods.Length > 0)
            {
                // Copying into a HashSet drops duplicate names, e.g. "A","A","B" becomes a
                // two-element set, and gives constant-time lookups.
                GenericMethods = new System.Collections.Generic.HashSet<string>(genericMethods);
            }
            else
            {
                GenericMethods = null;
            }
        }
    }
}
