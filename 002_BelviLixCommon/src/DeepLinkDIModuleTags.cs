/*
 * Names the two deep-link DI module tags and collects both into one array.
 */
using System;
using System.Runtime.CompilerServices;

namespace BelviLix.Common
{
    public static class DeepLinkDIModuleTags
    {
        /// <summary>
        /// The initializer can use the constants declared below it because const values are fixed
        /// at compile time.
        /// </summary>
        public static String[] DeepLinkTags
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        } = new[] { DeepLinkFastModule, DeepLinkFastTestModule };

        public const String DeepLinkFastModule = "deep-link-fast";
        public const String DeepLinkFastTestModule = "deep-link-fast-test";
    }
}
