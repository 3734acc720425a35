/*
 * Declares the delegate types that the app's views, view models and card-reader services pass
 * callbacks through. The (sender, args) handlers at the end are the types that
 * ICardReaderService's Add methods take.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace BelviLix
{
	public delegate void RefreshDelegate();
	public delegate void ShowDelegate();
	public delegate void DeleteDelgate<T>(T item);
	public delegate void RefreshDelegate<T>(T item);
	
	public delegate void LookupClickedDelegate<T>(T clickedItem);

    /// <summary>
    /// These two return Task, so the caller can await the action that follows a login or a closed
    /// popup; IErrorPopup's second DisplayAlert overload takes the second one.
    /// </summary>
    public delegate Task ActionAfterSuccessfullLoginDelegate();
    public delegate Task ActionAfterClosePopupDelegate();

    public delegate void ShowPopupDelegate(IBindablePaymentMethod bindablePayment);
    public delegate void ShowPopupDelegate<T>(T item);
    public delegate void OnSetAsDefaultDelegate(IBindablePaymentMethod paymentMethod);
    public delegate void CountryClickedDelegate(BindableCountry clickedItem);
    public delegate void NewDelegate<T>(T item);
    public delegate void OpenDelegate();
    public delegate void OpenDelegate<T>(T item);
    public delegate void OpenDelegate<T, V>(T item, V item2);
    /// <summary>
    /// Besides the item, passes the name of the tooltip frame and the message text for it.
    /// </summary>
    public delegate void ShowTooltipDelegate<T>(T item, string tooltipFrameName, string message);
    public delegate void LoadMoreDelegate();
    public delegate void CountryChosenDelegate(string chosenCountryName);
	public delegate void LookupChosenDelegate(string chosenName);
    public delegate void CloseDelegate();

    public delegate void CKExpDatePickerMonthYearChanged(int month, int year);
    public delegate void CKTouchFrameEventHandler(object sender, CKTouchFrameEventArgs e);

    public delegate void BluetoothEnabledHandler(object sender, bool enabled);
    /// <summary>
    /// ICardReaderService uses this type for its paired-device information handler as well as for
    /// its connected event.
    /// </summary>
    public delegate void ConnectedHandler(object sender, ConnectedEventArgs e);
    public delegate void ConnectingHandler(object sender, ConnectingEventArgs e);
    public delegate void CustomEventHandler(object sender, CustomEventArgs e);
    public delegate void DisconnectedHandler(object sender, DisconnectedEventArgs e);
    public delegate void EmvCardReadHandler(object sender, EmvCardReaderEventArgs e);
    public delegate void ErrorBadStateHandler(object sender, ErrorBadStateEventArgs e);
    public delegate void ErrorDeviceConnectionHandler(object sender, ErrorDeviceConnectionArgs e);
    public delegate void ErrorEventHandler(object sender, OnErrorArgs e);
    public delegate void ErrorTimeoutHandler(object sender, ErrorTimeoutEventArgs e);
    public delegate void ErrorUnknonwnHandler(object sender, ErrorUnknownEventArgs e);
    public delegate void FirmwareUpdateHandler(object sender, FirmwareUpdateEventArgs e);
    public delegate void MsrCardReadHandler(object sender, MsrCardReaderEventArgs e);
    public delegate void RequestPermissionHandler(object sender, OnRequestPermissionArg e);
    /// <summary>
    /// Takes plain EventArgs, unlike the other reader handlers here, which each take a typed args
    /// class.
    /// </summary>
    public delegate void SwipeOrInsertCardHandler(object sender, EventArgs e);
	
}
