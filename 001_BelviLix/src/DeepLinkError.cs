/*
 * Carries a deep-link error message, set only in the constructor.
 */
namespace BelviLix;

public class DeepLinkError
{
    public string Message { get; private set; }

    public DeepLinkError(string message)
    {
        Message = message;

    }
}
