/*
 * A stack layout subclass with no behavior beyond StackLayout itself.
 */
namespace BelviLix;

public class CKStackLayout : StackLayout
{
    public CKStackLayout()
    {
    }
}
