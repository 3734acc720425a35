/*
 * Button subclass with no added members, usable as its own type.
 */
namespace BelviLix;

public class CKButton : Button
{
}
