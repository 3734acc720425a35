/*
 * Holds the key for a cached open-batch entry: a history date and a batch id. Unlike the
 * closed-batch parameters, both setters here are public, so a caller can change either value after
 * construction.
 */
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using System.Runtime.CompilerServices;


namespace BelviLix
{
	public class OpenBathcCacheModelParams 
    {
		HistoryDate historyDate;
		string batchId;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public OpenBathcCacheModelParams(HistoryDate historyDate, string batchId)
		{
			this.HistoryDate = historyDate;
			this.BatchId = batchId;
		}

		public HistoryDate HistoryDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.historyDate = value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.historyDate;
			}
		}
		public string BatchId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.batchId = value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.batchId;
			}
		}
	}
}
