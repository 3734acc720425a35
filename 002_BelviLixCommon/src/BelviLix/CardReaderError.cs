using System;

namespace BelviLix
{
	public enum CardReaderError
	{ 
		CardNoResponse,
		ContactlessInMsr,
		Timeout,
		Unknown,
		TransactionStartError,
		// the errors IdTechCardReaderService (005) reports and no member above names
		ErrorReaderTransactionError,
		TransactionCancelled,
	}
}
