namespace BelviLix
{
    // PREPROCESSOR CONSTANTS:
    // https://msdn.microsoft.com/en-us/library/d9883dxk.aspx
    public static class Environment
    {
        // DEBUG
        public const bool IsDebug =
#if DEBUG
                                     true;
#else
                                     false;
#endif
        // STAGING
        public const bool IsStaging =
#if STAGING
                                     true;
#else
                                     false;
#endif
        // RELEASE
        public const bool IsRelease =
#if RELEASE 
                                     true;
#else
                                     false;
#endif
        public const bool IsNotRelease =
#if !RELEASE
                                     true;
#else
                                     false;
#endif
        // APP
        public const bool IsAppDebug =
#if APP_DEBUG
                                     true;
#else
                                     false;
#endif
        public const bool IsAppStaging =
#if APP_STAGING
                                     true;
#else
                                     false;
#endif
        public const bool IsAppRelease =
#if APP_RELEASE
                                     true;
#else
                                     false;
#endif
        public const bool IsApp =
#if APP
                                     true;
#else
                                     false;
#endif
        // SDK
        public const bool IsSdk =
#if SDK
                                     true;
#else
                                     false;
#endif
        public const bool IsSdkDebug =
#if SDK_DEBUG
                                     true;
#else
                                     false;
#endif
        public const bool IsSdkStaging =
#if SDK_STAGING
                                     true;
#else
                                     false;
#endif
        public const bool IsSdkRelease =
#if SDK_RELEASE
                                     true;
#else
                                     false;
#endif

        public const bool IsBuildingOnWindows =
#if DEVELOPMENT_ON_WINDOWS
                                     true;
#else
                                     false;
#endif

        public const bool IsIOSSdk =
#if SDK_FOR_IOS
                                     true;
#else
                                     false;
#endif

        public const bool IsAndroidSdk =
#if SDK_FOR_ANDROID
                                     true;
#else
                                     false;
#endif
        public const bool IsSdkTestApp =
#if SDK_TEST_APP
                                     true;
#else
                                     false;
#endif
    }
}
