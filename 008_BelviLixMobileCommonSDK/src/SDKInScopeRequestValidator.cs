namespace BelviLix.Mobile.Common.SDK
{
	/// <summary>
	/// Validates request data of
	/// <see cref="BelviLixHostApp.Platforms.Android.Plugin.Payments.InScopeCloseableRequestBase{DIRECT_SALE_REQUEST}"/> and
	/// <see cref="BelviLixHostApp.Platforms.Android.Plugin.Payments.AbortableInScopeRequestBase{REQUEST}"/> of any type
	/// to be valid for handling within SDK code
	/// </summary>
	public class SDKInScopeRequestValidator : SDKRequestBaseValidator<ISDKBaseRequest>
	{
	}
}
