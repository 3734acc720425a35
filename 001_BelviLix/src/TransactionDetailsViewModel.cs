/*
 * Holds the bindable invoice, PO number and description of a transaction form, each stored through
 * SetProperty; CleanForm blanks all three and Prefil copies them from transaction arguments.
 */
using BelviLix.Domain.Args;

namespace BelviLix
{
    public class TransactionDetailsViewModel : BaseViewModel, IFormCleaner, ITransactionFormPrefiler
    {
        private string invoice;
        private string _poNumber;
        private string description;

        public TransactionDetailsViewModel()
        {
        }

        public void CleanForm()
        {
            Invoice = Description = PoNumber = string.Empty;
        }

        /// <summary>
        /// Values are copied as given, with no fallback for null or blank ones, unlike the shipping
        /// country.
        /// </summary>
        public void Prefil(IBaseTransactionArgs args)
        {
            Description = args.Description;
            PoNumber = args.PoNumber;
            Invoice = args.Invoice;
        }

        public string Invoice
        {
            get => invoice;
            set => SetProperty(ref invoice, value);
        }

        public string PoNumber
        {
            get => _poNumber;
            set => SetProperty(ref _poNumber, value);
        }

        public string Description
        {
            get => description;
            set => SetProperty(ref description, value);
        }
    }
}
