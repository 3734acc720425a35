/*
 * Lets a control expose an error message that can be read and set.
 */
namespace BelviLix
{
    public interface IErrorControl
    {
        string ErrorText { get; set; }
    }
}
