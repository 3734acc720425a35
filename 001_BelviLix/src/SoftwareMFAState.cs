/*
 * Three states: Set, ConfirmCode and Reset; Set is the default zero value.
 */
namespace BelviLix
{
    public enum SoftwareMFAState
    {
        Set,
        ConfirmCode,
        Reset
    }
}
