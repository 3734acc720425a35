/*
 * Holds one cached closed-batch response together with the parameters it was fetched with. Both
 * can only be written from outside this code. CleanCacheModel clears the two fields together, so a
 * clean never leaves a response without its parameters or the reverse.
 */
using BelviLix.Domain;
using BelviLix.Domain.Models;
using System;
using System.Runtime.CompilerServices;

namespace BelviLix
{
	public partial class CloseedBatchCacheModel : ICacheModel<BatchResponse, ClosedBatchCacheModelParams>, IEquatable<ClosedBatchCacheModelParams>
	{
		BatchResponse cacheModel = null;
		ClosedBatchCacheModelParams cacheParams = null;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CloseedBatchCacheModel()
		{

		}

		public BatchResponse CacheModel
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.cacheModel = value;
			}
		}
		public ClosedBatchCacheModelParams CacheParams
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.cacheParams = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CleanCacheModel()
		{
			this.cacheModel = null;
			this.cacheParams = null;
		}
	}
}
