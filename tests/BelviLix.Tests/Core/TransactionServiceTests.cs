/*
 * Builds a TransactionService by hand from the parts the app wires together and sends a keyed sale
 * to the gateway of the local server started by ServerStandIn. It then checks what a decline
 * leaves in the result. CreateService is shared with the card reader tests.
 */
using System;
using AutoMapper;
using BelviLix.Common;
using BelviLix.Domain.Args;
using BelviLix.Domain.Factory;
using BelviLix.Domain.Mappings;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Data.Http;
using BelviLix.Mobile.Data.Mapping;
using BelviLix.Mobile.Data.Storage;
using Xunit;

namespace BelviLix.Tests.Core
{
    /// <summary>
    /// A keyed card sale through TransactionService and the gateway client (PlainTextHttpService,
    /// one-line answers), against the gateway of the server stand-in; the key is seed key 1. (The
    /// approved keyed sale is proved through the new-transaction screen.)
    /// </summary>
    public class TransactionServiceTests
    {
        internal static TransactionService CreateService()
        {
            // Read first: it starts the server and sets BELVILIX_SERVER before anything below
            // reads ApplicationSettings' base URLs.
            var server = ServerStandIn.Url;
            SDKConfiguration.Instance.SetPrincipal("seedkey_1");
            var storage = new StorageService();
            var logger = new AppLogger();
            var mapper = new MapperConfiguration(cfg => cfg.AddMaps(typeof(TransactionProfile), typeof(DtoProfile), typeof(CustomerProfile), typeof(PaymentMethodProfile))).CreateMapper();
            var principals = new PrincipalService(storage, null);
            // The timezone services share the same storage and principal service that
            // TransactionService is given.
            var timezones = new TimezoneLocalizationService(new TimezoneService(storage, new LookupService(), principals));
            return new TransactionService(storage, new PlainTextHttpService(), mapper, principals, timezones, new OptionsFactory(timezones), logger);
        }

        /// <summary>
        /// Expiry is two years from today, so the card is not expired whenever the test runs.
        /// </summary>
        private static CardNumberTransactionArgs Card(string number) => new CardNumberTransactionArgs
        {
            CardNumber = number,
            ChargeAmount = 12.34,
            ExpirationDate = DateTime.Today.AddYears(2),
            Cvv = "123",
            CardholderName = "Test Holder",
            Invoice = "INV-1",
        };

        [Fact]
        public void DeclinedSaleFailsAndCarriesTheGatewayAnswer()
        {
            // The new-transaction form refuses this number in its own validation, but the service
            // sends it as given and the gateway declines it.
            var result = CreateService().CreateSaleTransactionWithCardNumber(Card("4111 1111 1111 1112"));

            Assert.False(result.IsSuccess);
            Assert.Equal("D", result.Data.Result);
            Assert.Equal("01094", result.Data.ErrorCode);
            Assert.False(string.IsNullOrEmpty(result.Data.ReferenceNumber));
        }
    }
}
