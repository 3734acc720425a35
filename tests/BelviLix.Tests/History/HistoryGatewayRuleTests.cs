using System;
using System.Linq;
using System.Threading;
using AutoMapper;
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Args;
using BelviLix.Domain.Factory;
using BelviLix.Domain.Mappings;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Data.Http;
using BelviLix.Mobile.Data.Mapping;
using BelviLix.Mobile.Data.Storage;
using BelviLix.Tests.Core;
using Xunit;

namespace BelviLix.Tests.History
{
    /// <summary>
    /// The gateway rules the history, details and batch screens rest on, through TransactionService
    /// against the server stand-in (seed key 1): a void and a refund are refused where the gateway
    /// refuses them, a partial refund shows in the details' extended data, history finds the sale.
    /// </summary>
    [Collection(GatewayState.Name)]
    public class HistoryGatewayRuleTests
    {
        internal static TransactionService CreateService()
        {
            var server = ServerStandIn.Url;
            SDKConfiguration.Instance.SetPrincipal("seedkey_1");
            var storage = new StorageService();
            var mapper = new MapperConfiguration(cfg => cfg.AddMaps(typeof(TransactionProfile), typeof(DtoProfile), typeof(CustomerProfile), typeof(PaymentMethodProfile))).CreateMapper();
            var principals = new PrincipalService(storage, null);
            var timezones = new TimezoneLocalizationService(new TimezoneService(storage, new LookupService(), principals));
            return new TransactionService(storage, new PlainTextHttpService(), mapper, principals, timezones, new OptionsFactory(timezones), new AppLogger());
        }

        internal static Transaction Sale(TransactionService service, double amount, string name)
        {
            var result = service.CreateSaleTransactionWithCardNumber(new CardNumberTransactionArgs
            {
                CardNumber = "4111 1111 1111 1111",
                ChargeAmount = amount,
                ExpirationDate = DateTime.Today.AddYears(2),
                Cvv = "123",
                CardholderName = name,
            });
            Assert.True(result.IsSuccess, result.ErrorMessage?.Message);
            return result.Data;
        }

        [Fact]
        public async System.Threading.Tasks.Task SecondVoidIsRefusedWithTheGatewayMessage()
        {
            var service = CreateService();
            var sale = Sale(service, 10, "Void Twice");

            var first = await service.VoidTransaction(sale.ReferenceNumber);
            var second = await service.VoidTransaction(sale.ReferenceNumber);

            Assert.True(first.IsSuccess, first.ErrorMessage?.Message);
            Assert.False(second.IsSuccess);
            Assert.False(string.IsNullOrWhiteSpace(second.ErrorMessage?.Message));
        }

        [Fact]
        public async System.Threading.Tasks.Task RefundAboveTheAmountIsRefusedAndAPartialOneCounts()
        {
            var service = CreateService();
            var sale = Sale(service, 12.34, "Refund Rules");
            var refNum = double.Parse(sale.ReferenceNumber);

            var tooMuch = await service.RefundTransaction(refNum, 20, "too much", null);
            var partial = await service.RefundTransaction(refNum, 5, "partial", null);
            var details = await service.GetTransactionDetails(refNum);
            var extended = service.GetTransactionExtended(details.Data);

            Assert.False(tooMuch.IsSuccess);
            Assert.False(string.IsNullOrWhiteSpace(tooMuch.ErrorMessage?.Message));
            Assert.True(partial.IsSuccess, partial.ErrorMessage?.Message);
            Assert.Equal(7.34, extended.CanRefundAmount, 2);
            Assert.True(extended.IsRefunded);
        }

        [Fact]
        public async System.Threading.Tasks.Task ReceiptMailCarriesTheTransactionFigures()
        {
            var service = CreateService();
            var sale = Sale(service, 8.76, "Receipt Mail");

            var result = await service.SendReceipt("receipt@belvilix.test", double.Parse(sale.ReferenceNumber));

            Assert.True(result.IsSuccess, result.ErrorMessage?.Message);
            var sent = await new System.Net.Http.HttpClient().GetStringAsync(ServerStandIn.Url + "mail");
            Assert.Contains("receipt@belvilix.test", sent);
            Assert.Contains(sale.ReferenceNumber, sent);
            Assert.Contains("8.76", sent);
        }

        [Fact]
        public async System.Threading.Tasks.Task HistoryOfTodayNarrowedByCardholderFindsTheSale()
        {
            var service = CreateService();
            var name = "History " + Guid.NewGuid().ToString("N").Substring(0, 8);
            var sale = Sale(service, 3.21, name);
            var filter = service.TransactionHistoryFilter;
            filter.CardholderName = name;

            var page = await service.GetTransactionHistory(HistoryDate.Today, null, filter, CancellationToken.None, 20, TransactionHistoryOptionsRequestConstructor.TransactionFieldsCSV);

            Assert.True(page.IsSuccess, page.ErrorMessage?.Message);
            var item = Assert.Single(page.Data.Items);
            Assert.Equal(double.Parse(sale.ReferenceNumber), item.ReferenceNumber);
            Assert.Equal(3.21, item.Amount, 2);
        }
    }
}

namespace BelviLix.Tests.History
{
    /// <summary>
    /// Tests that settle the seed key's batch, or void what they sold, run one after another.
    /// </summary>
    [CollectionDefinition(Name)]
    public class GatewayState
    {
        public const string Name = "gateway state of seed key 1";
    }

    /// <summary>
    /// The batch screens' date rules (closing, card totals and search go through the batch screen's
    /// test).
    /// </summary>
    [Collection(GatewayState.Name)]
    public class BatchGatewayRuleTests
    {
        [Fact]
        public void WeekRangesRunFromSundayToSaturday()
        {
            Assert.True(BatchesDateRangeType.CurrentWeek.ConvertDateTypeToDatesRange(out var begin, out var end));
            Assert.True(BatchesDateRangeType.LastWeek.ConvertDateTypeToDatesRange(out var lastBegin, out var lastEnd));
            Assert.Equal((DayOfWeek.Sunday, DateTime.Today.AddDays(1).AddSeconds(-1)), (begin.Value.DayOfWeek, end.Value));
            Assert.Equal((begin.Value.AddDays(-7), begin.Value.AddSeconds(-1)), (lastBegin.Value, lastEnd.Value));
        }
    }
}
