/*
 * A single shared message constant for a canceled payment-engine transaction.
 */
namespace BelviLix
{
    public static class PaymentEngineConstants
    {
        public const string TransactionCanceledMessaage = "Transaction canceled";
    }
}
