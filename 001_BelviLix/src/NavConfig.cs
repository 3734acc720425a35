/*
 * Static orientation defaults shared app-wide: a flag and a CKOrientation value.
 */
namespace BelviLix
{
    public static class NavConfig
    {
        public static bool CustomOrientationDefaultValue;
        public static CKOrientation OrientationDefaultValue;
    }
}
