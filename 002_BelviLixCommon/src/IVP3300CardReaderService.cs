using System;
using BelviLix.Domain;

namespace BelviLix.Common.Platform
{
    /// <summary>
    /// The reader's card data as the SDK's custom UI hears it (IVP3300Manager.CardReaderService()),
    /// and the SDK status of the transaction it reads for (ISDKTransactionArgs.CardReaderStatus).
    /// </summary>
    public interface IVP3300CardReaderService
    {
        event Action<EmvCardReaderEventArgs> OnEmvData;
        event Action<MsrCardReaderEventArgs> OnMsrData;
        void SetStatus(DomainEnums.SDKCardReaderStatus status);
        /// <summary>The card data is done with (the text says why): the transaction goes back to idle.</summary>
        void SetStatus(string message);
    }
}
