/*
 * Holds the key for a cached closed-batch entry: a history date, an optional begin and end time,
 * and a batch id. All four setters are private, so the values come from the constructor and an
 * instance does not change after it is created.
 */
using BelviLix.Domain;
using BelviLix.Domain.Models;
using System;
using System.Runtime.CompilerServices;

namespace BelviLix
{
	public class ClosedBatchCacheModelParams
	{
		HistoryDate historyDate;
		DateTime? beginDateTime;
		/// <summary>
		/// Either bound may be null; the constructor stores null as given and does not order begin
		/// against end.
		/// </summary>
		DateTime? endDateTime;
		string batchId;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ClosedBatchCacheModelParams(HistoryDate historyDate, DateTime? beginDateTime, DateTime? endDateTime, string batchId)
		{
			this.HistoryDate = historyDate;
			this.BeginDateTime = beginDateTime;
			this.EndDateTime = endDateTime;
			this.BatchId = batchId;
		}

		public HistoryDate HistoryDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				this.historyDate = value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.historyDate;
			}
		}
		public DateTime? BeginDateTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				this.beginDateTime = value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.beginDateTime;
			}
		}
		public DateTime? EndDateTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				this.endDateTime = value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.endDateTime;
			}
		}
		public string BatchId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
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
