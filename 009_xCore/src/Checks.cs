/*
 * Holds a check's Micr, Account, Routing and CheckNum as plain public strings nested in Checks;
 * nothing in this file fills or validates them.
 */
using System.Runtime.CompilerServices;

#pragma warning disable 108, 114, 162, 219, 169, 105, 109

namespace xCore
{
	#pragma warning disable 108, 114
	public sealed class Checks
	{
		
		public class CheckInfo
		{
			
			#region [ Fields & Constructors ]
			
			public string Micr;
			public string Account;
			public string Routing;
			public string CheckNum;
			
			/// <summary>
			/// The empty constructor leaves every field null.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public CheckInfo()
			{
			}
			#endregion
		}
	}
	#pragma warning restore 108, 114
}
#pragma warning restore 108, 114, 162, 219, 169, 105, 109
