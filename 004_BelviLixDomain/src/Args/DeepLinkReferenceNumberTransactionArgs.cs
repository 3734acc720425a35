/*
 * Reference-number transaction arguments carrying a PrincipalxKey, but creating one always throws
 * ArgumentException.
 */
using System;

namespace BelviLix.Domain.Args
{
    public class DeepLinkReferenceNumberTransactionArgs : ReferenceNumberTransactionArgs, IDeepLinkReferenceNumberTransactionArgs
    {
        /// <summary>
        /// Derived types fail too, because their constructors run this one first.
        /// </summary>
        public DeepLinkReferenceNumberTransactionArgs()
        {
            throw new ArgumentException($"Deep linking arguments with reference only commands are not supported at the moment.");
        }

        public string PrincipalxKey { get; set; }
    }
}
