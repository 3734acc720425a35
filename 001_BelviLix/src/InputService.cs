using BelviLix.Domain.Models;

namespace BelviLix
{
    /// <summary>
    /// The kinds of input <see cref="InputService"/> checks.
    /// </summary>
    public enum Helper
    {
        PAN
    }

    /// <summary>
    /// Checks an entry's text for the kind of input it holds.
    /// </summary>
    public static class InputService
    {
        public static bool IsValid(Helper kind, string text)
            => kind == Helper.PAN && CreditCard.ValidateCardNumber(text);
    }
}
