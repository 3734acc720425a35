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
	}
}
