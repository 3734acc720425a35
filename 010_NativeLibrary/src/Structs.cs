using System;
using System.Runtime.InteropServices;

namespace NativeLibrary
{
	/// <summary>
	/// None is 0, so a zeroed or default value means no error.
	/// </summary>
	public enum BRAMETOErrorCodes : uint
	{
		None = 0x00000000,
		Unknown = 0x00000001,
		BadState = 0x00000002,
		CommandError = 0x00000003,
		SerialError = 0x00000004,
		FirmwareError = 0x00000005,
		EmvCapkError = 0x00000006,
		EmvTerminalDataError = 0x00000007,
		EmvAppDataError = 0x00000008,
		CtlsCapkError = 0x00000009,
		CtlsTerminalDataError = 0x0000000A,
		CtlsAppDataError = 0x0000000B,
		TransactionStartError = 0x0000000C
	}

	/// <summary>
	/// Members without explicit values are numbered by position from 0, so reordering any of these
	/// enums changes what is sent and received.
	/// </summary>
	public enum BRAMETOResult : uint
	{
		Success,
		Error
	}

	public enum BRAMETODeviceTypes : uint
	{
		Audio,
		Bluetooth
	}

	public enum BRAMETOConnectionState : uint
	{
		Disconnected,
		Connecting,
		ConnectionFailed,
		Connected
	}

	/// <summary>
	/// N is 0 and Ff is 1 by order.
	/// </summary>
	public enum BRAMETOPowerStatus : uint
	{
		N,
		Ff
	}

	public enum BRAMETOMsrResult : uint
	{
		CardData,
		CancelKey,
		BackspaceKey,
		EnterKey,
		Unknown,
		Timeout
	}

	/// <summary>
	/// The gaps (9, 11) are deliberate numbers, so adding a member needs an explicit value, never
	/// just the next one in order.
	/// </summary>
	public enum BRAMETOTransactionTypes : uint
	{
		Sale = 0,
		Auth = 1,
		Completion = 2,
		Refund = 9,
		Void = 11,
		// the types IdTechCardReaderService (005) names and the native enum above has no name for: the next free values
		eBRAMETOTransType_AuthAndOriginalVoid = 12,
		eBRAMETOTransType_VBalance = 13
	}

	/// <summary>
	/// Values come from the reader, so each must keep its exact number. default() of this type is
	/// ApprovedOffline (0), not NoResponse, so an unset field reads as an offline approval.
	/// </summary>
	public enum BRAMETOEmvResultCodesV2 : uint
	{
		NoResponse = 0xEE23,
		ApprovedOffline = 0x00000000, // Offline approval
		DeclinedOffline = 0x00000001, // Offline denial
		Approved = 0x00000002, // Online approval
		Declined = 0x00000003, // Online denial
		GoOnline = 0x00000004, // Need calling host
		CallYourBank = 0x00000005, // Need calling bank
		NotAccepted = 0x00000006, // TC or ARQC not accepted
		FallbackToMsr = 0x00000007, // Waiting for MSR handling
		Timeout = 0x00000008, // Waiting for ICC timeout
		GoOnlineCtls = 0x00000009,
		/// <summary>
		/// These are hex, so AuthenticateTransaction is 16 and SwipeNonIcc is 17, leaving 10 to 15
		/// unused after GoOnlineCtls (9).
		/// </summary>
		AuthenticateTransaction = 0x00000010,
		SwipeNonIcc = 0x00000011, // Not an ICC. swipe
		CtlsTwoCards = 0x0000007A, // 122: CTLS detected > 1 CTLS card
		CtlsTerminateTryAnother = 0x0000007D, // 125: CTLS says terminate and use other interface
		CtlsTerminate = 0x0000007E, // 126
		UnableToReachHost = 0x000000FF, // Can not connect to host
		FileArgInvalid = 0x00001001, // Invalid input argument in some file operation
		FileOpenFailed = 0x00001002, // Fail to open the file
		FileOperationFailed = 0x00001003, // File operation failed
		MemoryNotEnough = 0x00002001, // Not enough memory to load the parameters
		/// <summary>
		/// Codes are grouped by their high byte: 0x1xxx file, 0x2xxx memory, 0x3xxx smartcard,
		/// 0x5xxx card data, 0x6xxx cardholder verification.
		/// </summary>
		SmartcardOk = 0x00003001,
		SmartcardFail = 0x00003002,
		SmartcardInitFailed = 0x00003003,
		FallbackSituation = 0x00003004,
		SmartcardAbsent = 0x00003005,
		SmartcardTimeout = 0x00003006,
		MsrCardError = 0x00003007,
		ParsingTagsFailed = 0x00005001, // Fail to get specific tag, the card has no such data
		CardDataElementDuplicate = 0x00005002, // The card data element is duplicated.
		DataFormatIncorrect = 0x00005003, // Card data format is not correct
		AppNoTerm = 0x00005004, // Can't find any AP in terminal to match AP in card
		AppNoMatching = 0x00005005, // The matching AP is forbidden in the transaction
		MandatoryObjectMissing = 0x00005006, // Mandatory object is missed in card
		AppSelectionRetry = 0x00005007, // Wrong PIN, app selection need retry
		AmountErrorGet = 0x00005008, // Error to get the right Amount
		CardRejected = 0x00005009,
		AipNotReceived = 0x00005010,
		AflNotReceived = 0x00005011,
		AflLenOutOfRange = 0x00005012,
		SfiOutOfRange = 0x00005013,
		AflIncorrect = 0x00005014,
		ExpDateIncorrect = 0x00005015,
		EffDateIncorrect = 0x00005016,
		IssCodTblOutOfRange = 0x00005017,
		CryptogramTypeIncorrect = 0x00005018,
		PseByCardNotSupported = 0x00005019,
		UserLanguageSelected = 0x00005020,
		ServiceNotAllowed = 0x00005021,
		NoTagFound = 0x00005022,
		CardBlocked = 0x00005023,
		LenIncorrect = 0x00005024,
		CardComError = 0x00005025,
		TscNotIncreased = 0x00005026,
		HashIncorrect = 0x00005027,
		ArcNotPresenced = 0x00005028,
		ArcInvalid = 0x00005029,
		CommNoOnline = 0x00005030,
		TranTypeIncorrect = 0x00005031,
		AppNoSupport = 0x00005032,
		AppNotSelect = 0x00005033,
		LangNotSelect = 0x00005034,
		TermDataNotPresenced = 0x00005035,
		CvmTypeUnknown = 0x00006001,
		CvmAipNotSupported = 0x00006002,
		CvmTag8eMissing = 0x00006003,
		CvmTag8eFormatError = 0x00006004,
		CvmCodeIsNotSupported = 0x00006005,
		CvmCondCodeIsNotSupported = 0x00006006,
		CvmNoMore = 0x00006007,
		PinBypassedBefore = 0x00006008,
		// the results IdTechCardReaderService (005) handles and the codes above have no name for: the next free values
		DecodeSuccess = 0x0000EE24,
		TransactionCancelled = 0x0000EE25,
		StartTranResultMsr = 0x0000EE26,
		ODCVResponseNotSent = 0x0000EE27
	}
}
