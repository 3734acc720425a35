/*
 * Builds the bubbles for a transaction history filter, one for each field that has a value, in a
 * fixed order: amount, card, cardholder, Custom01, batch. Each bubble carries the filter, its
 * label, the raw value and the text shown, and the local Add skips any field whose display text is
 * null or whitespace.
 */
using System.Collections.Generic;

namespace BelviLix
{
    /// <summary>
    /// A history filter's applied values as bubbles (HistoryFilterBubblesViewModel shows them): one
    /// per value that is set.
    /// </summary>
    public static class TransactionHistoryFilterBubbles
    {
        extension(ITransactionHistoryFilter filter)
        {
            public IEnumerable<Bubble2<ITransactionHistoryFilter>> BubbleFilters
            {
                get
                {
                    var bubbles = new List<Bubble2<ITransactionHistoryFilter>>();
                    void Add(string text, object value, string display)
                    {
                        if (!string.IsNullOrWhiteSpace(display))
                            bubbles.Add(new Bubble2<ITransactionHistoryFilter>(filter, text, value, display));
                    }
                    // An amount of 0 or less gets null display text and so no bubble; 12.5 shows
                    // as "12.50", and F2 without a provider uses the current culture.
                    Add("Amount", filter.Amount, filter.Amount > 0 ? filter.Amount.ToString("F2") : null);
                    Add("Card", filter.Cardnumber, filter.Cardnumber);
                    Add("Cardholder", filter.CardholderName, filter.CardholderName);
                    Add("Custom01", filter.Custom01, filter.Custom01);
                    Add("Batch", filter.Batch, filter.Batch);
                    return bubbles;
                }
            }
        }
    }
}
