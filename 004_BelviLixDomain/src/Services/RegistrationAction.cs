/*
 * Lists the two registration actions, None and ConfirmWithCode.
 */
namespace BelviLix.Domain.Services
{
	public enum RegistrationAction
	{
		None,
		ConfirmWithCode
	}
}
