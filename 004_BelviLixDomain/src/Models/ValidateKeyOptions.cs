/*
 * Options for the Validate command on the given key, always adding xOOS with the value "8".
 */
namespace BelviLix.Domain.Models
{
	public class ValidateKeyOptions : BaseOptions
	{
		public ValidateKeyOptions(string keyToValidate) : 
			base(keyToValidate, BelviLix.Common.Commands.Validate)
		{
			Add("xOOS", "8");
		}
	}
}
