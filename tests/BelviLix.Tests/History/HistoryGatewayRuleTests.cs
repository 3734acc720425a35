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
    /// The gateway rules the history and batch screens rest on, through TransactionService against
    /// the server stand-in (seed key 1): history finds the sale. (Void, refund and the receipt
    /// e-mail are proved through the details screens in HistoryBatchCustomerScreenTests.)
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
