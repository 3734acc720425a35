using System.Runtime.CompilerServices;

namespace BelviLix.Domain.Args
{
    /// <summary>
    /// What the VP3300 screens set on a card transaction's arguments before it runs
    /// (AbstractVP3300ViewModel): whether the signature is saved and the transaction's items. The
    /// values are kept beside the arguments they were set on.
    /// </summary>
    public partial interface IBaseTransactionArgs
    {
        bool Saved
        {
            get => TransactionArgsScreenValues.Of(this).Saved;
            set => TransactionArgsScreenValues.Of(this).Saved = value;
        }

        TransactionItem[] TransactionItems
        {
            get => TransactionArgsScreenValues.Of(this).TransactionItems;
            set => TransactionArgsScreenValues.Of(this).TransactionItems = value;
        }
    }

    internal class TransactionArgsScreenValues
    {
        private static readonly ConditionalWeakTable<IBaseTransactionArgs, TransactionArgsScreenValues> values = new ConditionalWeakTable<IBaseTransactionArgs, TransactionArgsScreenValues>();

        public static TransactionArgsScreenValues Of(IBaseTransactionArgs args) => values.GetValue(args, _ => new TransactionArgsScreenValues());

        public bool Saved { get; set; }
        public TransactionItem[] TransactionItems { get; set; }
    }

    /// <summary>
    /// An item of a transaction: its description and extra data.
    /// </summary>
    public class TransactionItem
    {
        public string Description { get; set; }
        public string ExtData { get; set; }
    }
}
