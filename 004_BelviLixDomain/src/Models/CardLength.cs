/*
 * Holds a card-number length bound as a two-element array {min, max}, built only through the
 * static factories because the constructor is private.
 */
namespace BelviLix.Domain.Models
{
    public class CardLength
    {
        public int[] Range { get; }

        CardLength(int min, int max)
        {
            Range = new[] {min, max};
        }

        public static CardLength FromRange(int min, int max)
        {
            return new CardLength(min, max);
        }

        public static CardLength Single(int minMax)
        {
            return new CardLength(minMax, minMax);
        }
    }
}
