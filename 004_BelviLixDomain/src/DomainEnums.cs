namespace BelviLix.Domain
{
    public static class DomainEnums
    {
        /// <summary>The card reader models the SDK drives.</summary>
        public enum DeviceType { VP3300, VP3350, KDynamo }

        /// <summary>
        /// Where an SDK transaction's card reading stands (ISDKTransactionArgs.CardReaderStatus):
        /// idle (no reading), started (waiting for a card), data set (a card's data is being charged).
        /// </summary>
        public enum SDKCardReaderStatus { Idle, Started, DataSet }
    }
}
