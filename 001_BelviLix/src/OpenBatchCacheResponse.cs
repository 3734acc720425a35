/*
 * Pairs a batch response with its last-history transactions as one value for the open-batch cache.
 * Both readonly fields are fixed by the constructor and exposed only through getters.
 */
using BelviLix.Domain;
using BelviLix.Domain.Models;
using System.Runtime.CompilerServices;

namespace BelviLix
{
	public class OpenBatchCacheResponse
	{
		readonly BatchResponse batchResponse;
		readonly LastHistoryRequest transactions;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public OpenBatchCacheResponse(BatchResponse batchResponse, LastHistoryRequest transactions)
		{
			this.batchResponse = batchResponse;
			this.transactions = transactions;
		}

		public BatchResponse BatchResponse
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.batchResponse;
			}
		}

		public LastHistoryRequest Transactions
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.transactions;
			}
		}
	}
}
