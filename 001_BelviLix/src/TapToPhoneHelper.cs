/*
 * Declares an empty static class with no members.
 */
namespace BelviLix
{
    public static class TapToPhoneHelper
    {
    }
}
