/*
 * Clears a form's entered values in one call.
 */
namespace BelviLix
{
    public interface IFormCleaner
    {
        void CleanForm();
    }
}
