/*
 * Declares the app's enums for layout, card reading, filters and transactions. Most use implicit
 * values counted from zero. NavigationStyle is a bit-flag set whose combined members are ORs of
 * its single bits. NavigationStyle and CornerModeType end with second names that share values with
 * members above them.
 */
using System;

namespace BelviLix
{
	public enum BindableSummaryBreakdowItemType
	{
		Text,
		CardType
	}

	public enum CKOrientation
	{
		Portrait,
		LandscapeRight,
		LandscapeLeft,
		Sensor
	}

	public enum CardError
	{
		Unrecognized,
		Ambiguous,
		Unknown
	}

	public enum CardScanError
	{
		UnknownError,
		PermissionNotGranted
	}

    /// <summary>
    /// There are seven single bits, from 1 to 64, one per nav-bar slot, and combined members OR
    /// them; for example, LeftImage_RightText is 1 | 4 = 5.
    /// </summary>
    [Flags]
    public enum NavigationStyle
    {
        None = 0,
        LeftImage = 1,
        LeftText = 1 << 1,
        RightText = 1 << 2,
        RightImage = 1 << 3,

        RightImage_2 = 1 << 4,

        RightImageLeftText = 1 << 5,

        RightImage_3 = 1 << 6,

        LeftImage_RightText = LeftImage | RightText,
        LeftText_RightText = LeftText | RightText,
        LeftImage_LeftText = LeftImage | LeftText,
        LeftImage_LeftText_RightText = LeftImage | LeftText | RightText,
        LeftText_RightImage = LeftText | RightImage,
        RightImage_RightText = RightImage | RightText,
        LeftImage_RightImage = LeftImage | RightImage,

        LeftImage_LeftText_RightImage = LeftImage | LeftText | RightImage,

        /// <summary>
        /// RightImage | RightImageLeftText = 8 | 32 = 40; the next two members add LeftText to give
        /// 42, and LeftImage as well to give 43.
        /// </summary>
        RightImage_WithLeftText = RightImage | RightImageLeftText,
        LeftText_RightImageWithLeftText = LeftText | RightImage_WithLeftText,
        LeftImage_LeftText_RightImageWithLeftText = LeftImage | LeftText | RightImage_WithLeftText,

        LeftImage_RightImage_RightText = LeftImage | RightImage | RightText,

        LeftText_RightImage_RightText = LeftText | RightImage | RightText,

        LeftText_RightText_RightImage_2 = LeftText | RightText | RightImage_2,

        LeftText_RightImage_RightImage_2 = LeftText | RightImage | RightImage_2,
        /// <summary>
        /// A second name for the value above: 2 | 8 | 16 = 26.
        /// </summary>
        LeftText_RightImage_RightImage2 = LeftText_RightImage_RightImage_2,

        LeftImage_LeftText_RightImage_RightText = LeftImage | LeftText | RightImage | RightText,

        RightImage_RightImage_2 = RightImage | RightImage_2,

        LeftImage_RightImage_RightImage_2 = LeftImage | RightImage | RightImage_2,

        LeftImage_LeftText_RightImage_RightImage2 = LeftImage | LeftText | RightImage | RightImage_2,
        LeftImage_LeftText_RightImage_RightImage2_RightImage3 = LeftImage | LeftText | RightImage | RightImage_2 | RightImage_3,
        RightImage_RightImage_2_RightImage3 = RightImage | RightImage_2 | RightImage_3,
        
        /// <summary>
        /// 99 is not a single bit; it is 64 + 32 + 2 + 1, so a bitwise test such as
        /// HasFlag(LeftImage) on Clear is true, and no combination named above equals it.
        /// </summary>
        Clear = 99,

        /// <summary>
        /// The names the iOS navigation renderer switches on, for the same styles.
        /// </summary>
        None_ClearNavBar = Clear,
        /// <summary>
        /// From here on, each name repeats a value above, so Enum.ToString on such a value may
        /// return either name.
        /// </summary>
        LeftImageLeftText = LeftImage_LeftText,
        LeftImageLeftText_RightText = LeftImage_LeftText_RightText,
        LeftImageLeftText_RightImage = LeftImage_LeftText_RightImage,
        LeftImage_RightImageRightText = LeftImage_RightImage_RightText,
        RightImageRightText = RightImage_RightText,
        RightImage_RightIconLeftText = RightImage_WithLeftText,
        RightImage_RightImage2 = RightImage_RightImage_2,
        /// <summary>
        /// This name stands for LeftImage | LeftText | RightImage_WithLeftText, which is 43.
        /// </summary>
        LeftImageLeftText_LeftText = LeftImage_LeftText_RightImageWithLeftText,
        LeftText_LeftText = LeftText_RightImageWithLeftText,
        LeftImage_RightImageRightImage2 = LeftImage_RightImage_RightImage_2,
        LeftImageLeftText_RightImageRightText = LeftImage_LeftText_RightImage_RightText,
        LeftImageLeftText_RightImageRightImage2 = LeftImage_LeftText_RightImage_RightImage2,
        LeftImageLeftText_RightImageRightImageRightImage3 = LeftImage_LeftText_RightImage_RightImage2_RightImage3,
        RightImage_RightImage2_RightImage3 = RightImage_RightImage_2_RightImage3
    }


    public enum ErrorDeviceConnectionType
    {
        BluetoothEnabledDeviceNotPaired,
        BluetoothDisabled,
        LocationServicesTurnedOff
    }


	/// <summary>
	/// The explicit values keep each state's number fixed even if the members are reordered.
	/// </summary>
	public enum CardReadingState
	{
		Unknown = 0,
		BluetoothPermissionsDenied = 1,
		BluetoothDisabled = 2,
		BluetoothEnabledReaderNotPaired = 3,
		LocationServicesTurnedOff = 4,
		Loading = 5,
		ScanningOff = 6,
		ScanSettingUp = 7,
		Scanning = 8,
		ScanSettingDown = 9,
		ScanAuto = 10,
		Connected = 11,
		TransactionStarted = 12,
		StartingTransaction = 13,
	}

	/// <summary>
	/// Unknown is 0, so an unset CornerModeType field reads as Unknown.
	/// </summary>
	public enum CornerModeType
    {
        Unknown = 0,
        None = 1,
        All = 2,
        TopLeft = 3,
        TopLeftTopRight = 4,
        TopLeftBottomLeft = 5,
        TopLeftBottomRight = 6,
        TopRight = 7,
        TopRightBottomLeft = 8,
        TopRightBottomRight = 9,
        BottomLeft = 10,
        BottomLeftBottomRight = 11,
        BottomRight = 12,
        /// <summary>
        /// The names the iOS frame renderer switches on, for the same corners.
        /// </summary>
        Top = TopLeftTopRight,
        /// <summary>
        /// Like Top above, these three are second names for two-corner members, so a switch with
        /// case labels for both names of one value does not compile.
        /// </summary>
        Left = TopLeftBottomLeft,
        Right = TopRightBottomRight,
        Bottom = BottomLeftBottomRight
    }

	public enum CustomerDetailsSections
	{
		GeneralInformation = 1,
		PaymentMethod = 2,
		RecurringSchedule = 3,
		TransactionHistory = 4,
	}

	public enum CustomerFilterType
	{ 
		None = 0,
		CustomerID = 1,
		CustomerNumber = 2,
		Company = 3,
		FirstName = 4,
		LastName = 5,
		Email = 6,
	}

	public enum DashboardSectionType
	{
		GrossRevenue = 1,
		TransactionActivity = 2,
		SalesSummary = 3,
		CreditSummary = 4
	}

	public enum DatePickerFocusDirection
	{
		Previous,
		Next,
		Click
	}

	public enum EmvCardReadErrorType{ OfflineDeclined, Timeout, GenericError }
	public enum FilterTemplateType
	{
		Expanded,
		Collapsed,
		Separator
	}

	public enum FlowType
	{
		Login,
		NewTransaction,
		TransactionHistory
	}

	public enum FocusableTargetType
	{
		Amount,
		Cardnumber,
		ExpirationDate,
		Cvv,
		CardholderName,
		Address,
		ZipCode,
		ReferenceNumber,
        
		AccountName,
		RoutingNumber,
		AccountNumber,
		ReceiptAddress,
		// the keyed view's other fields and stops
		CardNumber = Cardnumber,
		Pin,
		CompanyName,
		FirstName,
		LastName,
		Address2,
		Notes,
		Subtotal,
		AmountButton,
		Default
	}

	/// <summary>
	/// Each nonzero value is a separate bit from 1 to 64, so ORing values does not mix them up.
	/// </summary>
	public enum HistoryFilterType
	{
		None = 0,
		Amount = 1,
		CardNumber = 2,
		CardholderName = 4,
		OptionsTransactionType = 8,
		Custom01 = 16,
		Status = 32,
        Batch = 64,
    }

	public enum IconState
	{
		CollapsedAndSet,
		CollapsedAndNotSet,
		Expanded
	}

	public enum IndicatorPosition
	{
		TopRight
	}

	public enum MsrCardReaderErrorType
	{
		GenericError,
		DirtyTracks
	}

    public enum NewCustomerExceptionType
    {
        None,
        Customer,
        PaymentMehtod,
        RecurringSchedule
    }

	public enum PassScreenType
	{
		Input,
		Confirm
	}

	public enum ReaderConnectionType
	{
		Bluetooth,
		Audiojack
	}

    /// <summary>
    /// The values are explicit, and no member has the value 2.
    /// </summary>
    public enum RecurringScheduleFilterType
	{
		None = 0,
		ScheduleName = 1,
		Company = 3,
		StartDate = 4,
		Frequency = 5,
		Amount = 6,
		Customer = 7,
		Active = 8,
	}

	public enum RefundType
	{
		Full,
		Partial
	}

    public enum SortType
	{
		NoSort,
		Ascending,
		Descending,
		
	}

	public enum TabBarSide
	{
		Right,
		Left
	}

	public enum TabBarType
	{
		None,
		Dashboard,
		Transactions,
		Customers,
		More,
		NewTransaction,
        NewCustomerTransaction,
        NewCustomer
	}
	
	/// <summary>
	/// Implicit values run from None at 0 and Charge at 1 up to PostAuth at 11.
	/// </summary>
	public enum TransactionProcessType
	{
		None,
		Charge,
		Credit,
		AuthOnly,
		GiftRedeem,
		GiftIssue,
		GiftBalance,
		Void,
		Capture,
		Refund,
		Save,
        PostAuth
    }

	public enum UserFilterType
	{
		None = 0,
		Email = 1,
		RoleTypes = 2,
	}

	public enum VisibleView
	{
		None,
		Charge,
		Picker
	}
}
