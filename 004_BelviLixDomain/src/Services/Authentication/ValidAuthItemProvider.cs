/*
 * Declares ValidAuthItemProvider, whose parameterless constructor does nothing.
 */
namespace BelviLix.Domain.Services.Authentication
{
    public class ValidAuthItemProvider
    {
        public ValidAuthItemProvider()
        {
        }
    }
}
