using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;

namespace BelviLix
{
    /// <summary>
    /// A search of today's transactions for one amount, with the merchant's token; ErrorCode 0
    /// and the matching transactions' reference numbers when it succeeds.
    /// </summary>
    public class CommonSearchRequest
    {
        public CommonSearchRequest(string token, double both)
        {
            Token = token;
            Amount = both;
        }

        public string Token { get; }
        public double Amount { get; }
    }

    public class CommonSearchResponse<T>
    {
        public int ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public List<T> Response { get; set; } = new List<T>();
    }

    /// <summary>
    /// A transaction found by a search: its reference number.
    /// </summary>
    public class Tender
    {
        public string RefNum { get; set; }
    }

    /// <summary>
    /// The app's data, as the payment engine looks a transaction up.
    /// </summary>
    public static class CentralResourceManager
    {
        public static TransactionsRepository TransactionsRepository { get; } = new TransactionsRepository();
    }

    public class TransactionsRepository
    {
        /// <summary>
        /// Today's transactions of the amount, newest first, through the transaction history.
        /// </summary>
        public async Task<CommonSearchResponse<Tender>> SearchRefNum(CommonSearchRequest request)
        {
            var history = await DIContainer.Instance.Resolve<ITransactionService>()
                .GetTransactionHistory(HistoryDate.Today, null, new TransactionHistoryFilter { Amount = request.Amount });
            if (!history.IsSuccess)
                return new CommonSearchResponse<Tender> { ErrorCode = 1, ErrorMessage = history.ErrorMessage?.Message };

            var found = (history.Data?.Items ?? Enumerable.Empty<TransactionHistory>())
                .Where(t => t.Amount == request.Amount)
                .Select(t => new Tender { RefNum = t.ReferenceNumber.ToString() })
                .ToList();
            return found.Count == 0
                ? new CommonSearchResponse<Tender> { ErrorCode = 1, ErrorMessage = "No transaction of this amount today" }
                : new CommonSearchResponse<Tender> { Response = found };
        }
    }
}
