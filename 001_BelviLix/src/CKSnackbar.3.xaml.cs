/*
 * Alert popup helpers over FloatingMenu.DisplayAlert, and every call returns early when
 * AppState.ENABLE_ALERT is false.
 */
namespace BelviLix;

public class CKSnackbar : FloatingMenu
{
	public CKSnackbar()
	{
	}

	public void Show(string msg)
	{
		if (!AppState.ENABLE_ALERT)
			return;

		// This call is not awaited, so Show returns before the alert finishes, unlike ShowSuccess
		// and ShowError.
		_ = base.DisplayAlert(msg, 5);
	}
	public async void ShowSuccess(string msg)
	{
		if (!AppState.ENABLE_ALERT)
			return;

		await base.DisplayAlert(msg, 5, CKAlertKind.Success);
	}

	public async void ShowError(string msg, double delaySec = 10.0)
	{
		if (!AppState.ENABLE_ALERT)
			return;

		await base.DisplayAlert(msg, delaySec, CKAlertKind.Error);
	}
}
