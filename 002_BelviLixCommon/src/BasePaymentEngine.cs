/*
 * Supplies the shared request-building logic for payment engines. Subclasses provide the key, the
 * software name and the version. ConfigureRequestSettings rebuilds a gateway request from naming
 * settings, and two static helpers map the app's command types to engine commands and turn a
 * gateway response into a PETransaction.
 */
using PaymentEngine;
using xCore.xGateway;

namespace BelviLix.Common
{
    public abstract class BasePaymentEngine
    {

        #region Methods

        protected abstract Task<string> xKey();

        protected abstract string xSoftwareName { get; }
        protected abstract string xVersion { get; }

        /// <summary>
        /// The software version is simply the subclass's xVersion value.
        /// </summary>
        protected string xSoftwareVersion => xVersion;

        protected void ConfigureRequestSettings(ref xTransaction.Request request, ISDKPaymentEngineNamingSettings settings)
        {

            var commandType = request.CommandType;
            // The caller's request is replaced through ref by a fresh one that keeps only the
            // command type, so any fields set on the old object are discarded.
            request = new xTransaction.Request(commandType);

            // Receipt printing switches this default connection type to the printing variant.
            request.ConnectionType = EnumCommandType.CreditCardSAttendedY;
            if (settings.xPrintReceipt)
            {
                request.ConnectionType = EnumCommandType.CreditCardAttendedYP;
            }

            if (settings.UseCardholderPresent)
            {
                // When the flag is false the field keeps the fresh request's default.
                request.Cardholder_Present = EnumCommandCardholderPresent.True;
            }

            request.AmountToRefund = settings.AmountToRefund;
            request.SurchargeAmount = settings.SurchargeAmount;
            request.TaxAmount = settings.TaxAmount;
            request.FiscalTransactionId = settings.FiscalTransactionId;
            // The whole settings object is attached as the existing authentication metadata.
            request.ExistingAuthenticationMetadata = settings;

            request.ResponseBehavior = settings.ResponseBehavior;
            request.PortOTIC = settings.portOTIC;
            request.Cancelling = settings.cancelling;
            // Device, IP address, iFields and xEMV are copied only when not null; otherwise the
            // fresh request's defaults remain.
            if (settings.Device != null)
            {
                request.xDevice = settings.Device;
            }

            request.SoftwareName = xSoftwareName;
            request.SoftwareVersion = xSoftwareVersion;
            if (settings.IpAddress != null) request.xIpAddress = settings.IpAddress;

            request.JwtOptions = settings.JwtOptions;
            request.AuthenticationMode = settings.AuthenticationMode;
            request.UserKeyMode = settings.UserKeyMode;
            request.xAPIKey = settings.xAPIKey;
            request.Token = settings.Token;
            request.iFieldKeyRaw = settings.iFieldKeyRaw;

            if (settings.iFields != null)
            {
                request.iFields = settings.iFields;
            }

            if (settings.xEMV != null)
            {
                request.xEMV = settings.xEMV;
            }

        }

        protected static EnumCommandType ToEngineCommand(CommandType command)
        {
            switch (command)
            {
                case CommandType.CCSale: return EnumCommandType.CC_Sale;
                case CommandType.CCAuthOnly: return EnumCommandType.CC_AuthOnly;
                case CommandType.CCCredit: return EnumCommandType.CC_Credit;
                case CommandType.CCVoid: return EnumCommandType.CC_Void;
                // Any command other than these four maps to None.
                default: return EnumCommandType.None;
            }
        }

        /// <summary>
        /// A null response still produces a transaction, with null result fields. The amount is
        /// formatted with the invariant culture, so 12.5 becomes "12.5" whatever the locale. Date
        /// is the local time of conversion.
        /// </summary>
        protected static Domain.Models.PETransaction ToTransaction(xTransaction.Response response, double amount) => new Domain.Models.PETransaction
        {
            Result = response?.xResult,
            Status = response?.xStatus,
            ReferenceNumber = response?.xRefNum,
            AuthenticationCode = response?.xAuthCode,
            Error = response?.xError,
            ErrorCode = response?.xErrorCode,
            AuthorizedAmount = amount.ToString(System.Globalization.CultureInfo.InvariantCulture),
            Date = DateTime.Now,
        };
        #endregion

    }
}
