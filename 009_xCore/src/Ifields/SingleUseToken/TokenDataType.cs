/*
 * Lists the kinds of tokenized data; Unknown is 0, the default value.
 */
namespace xCore.Ifields.SingleUseToken
{
	#region [ Enum Types ]
	
	public enum TokenDataType
	{
		
		Unknown,
		
		CreditCard,
		
		Cvv,
		
		CheckingAccount
	}
	
	#endregion
}
