using System.Runtime.CompilerServices;

namespace BelviLix
{
    // ReSharper disable once InconsistentNaming
    public static class Environment
    {
        public const bool IsDebug =
            #if !DEBUG
            false;
        #else
            true;
        #endif

        public const bool IsRelease = !IsDebug;
        public const bool IsNotRelease = IsDebug;

        public const bool IsApp =
            #if APP
            true;
        #else
            false;
        #endif

        public const bool IsAppDebug = IsApp && IsDebug;
        public const bool IsAppRelease = IsApp && !IsDebug;
        public const bool IsAppIOS =
            #if iOSMAUI
            IsApp && true;
        #else
            false;
        #endif

        public const bool IsAppAndroid =
            #if ANDROID
            IsApp && true;
        #else
            false;
        #endif

        public const bool IsSdk =
        #if APP
            false;
        #else
            true;
        #endif

        public const bool IsSdkDebug = IsSdk && IsDebug;
        public const bool IsSdkRelease = IsSdk && !IsDebug;
        public const bool IsSdkIOS =
            #if iOSMAUI && !APP
            IsSdk && true;
        #else
            false;
        #endif

        public const bool IsSdkAndroid =
            #if ANDROID && !APP
            IsSdk && true;
        #else
            false;
        #endif

        private static bool isDeepLinkMode;

        public static bool IsDeepLinkMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => isDeepLinkMode = value;
        }
    }
}
