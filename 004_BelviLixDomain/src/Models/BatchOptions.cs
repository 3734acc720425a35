/*
 * Passes the key and command to BaseOptions, then adds the begin date, end date and batch strings
 * under fixed names.
 */
using BelviLix.Common;

namespace BelviLix.Domain.Models
{
	public class BatchOptions : BaseOptions
	{
		public BatchOptions(string xKey, Commands xCommand, string xBeginDate, string xEndDate, string xBatch) : base(xKey, xCommand)
		{
			Add("xBeginDate", xBeginDate);
			Add("xEndDate", xEndDate);
			Add("xBatch", xBatch);
		}
	}
}
