/*
 * Holds the application's title as a constant in the shared resources.
 */
namespace BelviLix.Domain.Resources
{
    public static partial class AppResources
    {
        public const string ApplicationTitle = "BelviLix";
    }
}
