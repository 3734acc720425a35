/*
 * Shared validation results: one valid instance, and a new invalid one per error message.
 */
namespace BelviLix
{
    public partial class ValidControl
    {
        public static ValidControl Valid { get; } = new ValidControl(true, null);

        public static ValidControl Invalid(string errorMessage) => new ValidControl(false, errorMessage);
    }
}
