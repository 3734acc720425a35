using System;
using System.Collections.Generic;


#pragma warning disable 108, 114, 162, 219, 169, 105, 109

namespace xCore {
	/// <summary>
	/// These are const fields, so the compiler copies their values into every assembly that reads
	/// them. A changed value only shows up in a consumer after that consumer is rebuilt.
	/// </summary>
	public sealed class AssemblyInfo
	{
			/// <summary>Assembly copyright</summary>
		    public const string AssemblyCopyright = "Copyright © 2025 Belvilix Development, Inc.";
			
			/// <summary>Combined assembly informational version</summary>
			public const string AssemblyInformationalVersion = "netstandard2.1 - AnyCPU - unknown";
			
			/// <summary>.NET framework identifier</summary>
			public const string net40 = "net40";
			
			/// <summary>Current framework identifier</summary>
			public const string Framework = "netstandard2.1";
			
			/// <summary>Platform identifier</summary>
			public const string Platform = "AnyCPU";
			
			/// <summary>Build configuration (Release/Debug)</summary>
			public const string Config = "Release";
			
	}
	
	/// <summary>
	/// Build_Date and the Git values are const strings and are inlined into callers like the other
	/// build constants.
	/// </summary>
	public sealed class xBuildInfo
	{
			
			/// <summary>Source branch</summary>
			public const string Build_Git_Ref = "unknown";
			
			/// <summary>Git commit hash</summary>
			public const string Build_Git_SHA = "unknown";
			
			/// <summary>Build date (UTC)</summary>
			public const string Build_Date = "";
			
	}
	
	public sealed class xBuildRevision
	{
			
			/// <summary>SemVer prerelease/build suffix</summary>
			public const string MyAssemblyVersionCore_BuildRevision = ".1111.1111";
			
			/// <summary>Numeric patch (the “3rd” number)</summary>
			public const int MyAssemblyVersionCore_Patch = 11111111;
			
	}
	
	public sealed class xVB
	{
		
		/// <summary>
		/// None is the first member (value 0), so an unset or default CloseReason reads as None
		/// rather than as one of the real close reasons.
		/// </summary>
		public enum CloseReason
		{
			
			None,
			///<summary>
			///The operating system is closing all applications before shutting down. 
			///</summary>
			WindowsShutDown,
			///<summary>
			///The parent form of this MDI form is closing.
			///</summary>
			MdiFormClosing,
			///<summary>
			///The user is closing the form through the user interface (UI), for example by clicking the Close button on the form window, selecting Close from the window's control menu.
			///</summary>
			UserClosing,
			///<summary>
			///The Microsoft Windows Task Manager is closing the application.
			///</summary>
			TaskManagerClosing,
			///<summary>
			///The owner form is closing.
			///</summary>
			FormOwnerClosing,
			///<summary>
			///The Global Application Class is in the process of exiting
			///</summary>
			ApplicationExitCall
			
		}
	}
	
	public sealed partial class xEnum
	{
		
		public partial class EnumStringTypeConverter<T> : System.ComponentModel.EnumConverter where T : struct
		{
			
			protected void Initialize()
			{
				SetMyEnumAttributes();
			}
			
		}
	}
	
	public sealed class xVersion
	{
		
		/// <summary>
		/// AssemblyCopyrightYear and MyAssemblyVersionCore are consts and are inlined into
		/// consuming assemblies. Keep MyAssemblyVersionCore ending in the same ".1111.1111" suffix
		/// as xBuildRevision.MyAssemblyVersionCore_BuildRevision.
		/// </summary>
		public const string AssemblyCopyrightYear = "2025";
		public const string MyAssemblyVersionCore = "2.81.1111.1111";
		
		public const string ReleaseChannel = "alpha";
		/// <summary>
		/// IsStableReleaseChannel must agree with ReleaseChannel. Because it is a const bool,
		/// branches on it are decided at compile time in each caller.
		/// </summary>
		public const bool IsStableReleaseChannel = false;
		public const string AssemblyCompany = "Belvilix Development, Inc.";
		
	}
}
namespace xCore
{
	#region [ Enum Types ]
	
	/// <summary>
	/// Members rise in severity from Trace (0) to Fatal (5), and Off (6) sorts above all of them.
	/// Inserting or reordering members changes these numbers.
	/// </summary>
	public enum LogLevel
	{
		Trace,
		Debug,
		Info,
		Warn,
		Error,
		Fatal,
		Off
	}
	
	#endregion
	
	#region [ Interface Types ]
	
	#region IymwDictionary_Core
	
	public interface IymwDictionary_Core
	{
		
		ymwDictionary AdditionalParameters
		{
			
			get;
			
			set;
			
		}
		
	}
	
	#endregion
	
	#region IymwDictionary
	
	/// <summary>
	/// Implementers supply both AdditionalParameters from the core interface and ListType.
	/// </summary>
	public interface IymwDictionary : IymwDictionary_Core
	{
		
		ymwDictionary.EnumListTypes ListType
		{
			
			get;
			
			set;
			
		}
		
	}
	
	#endregion
	
	#region ITypeCache
	
	public interface ITypeCache
	{
		
		Type InstanceType
		{
			
			get;
			
		}
		
	}
	
	#endregion
	
	#region ISerializable
	
	/// <summary>
	/// This is xCore.ISerializable, not System.Runtime.Serialization.ISerializable. A file that
	/// imports both namespaces must qualify the name.
	/// </summary>
	public interface ISerializable
	{
		
		///<summary>
		///Serializes The current instance to a string. Cannot be unserialized
		///</summary>
		string Serialize();
		
		///<summary>
		///Deserializes an item. Single Use. Keep a copy of how you Serialized to reliably redeserialize back to the correct type
		///</summary>
		void Deserialize(string data);
		
	}
	
	#endregion
	
	#region ITask
	
	public interface ITask
	{
		
		void DoTask();
		
		string UniqueKey
		{
			get;
		}
		
	}
	
	#region HttpHelper Enums
	
	/// <summary>
	/// Member names match the HTTP method tokens, so ToString() gives the verb text, for example
	/// "POST".
	/// </summary>
	public enum EnumHttpMethod
	{
		
		GET,
		HEAD,
		POST,
		PUT,
		PATCH,
		DELETE,
		OPTIONS,
		TRACE
		
	}

	/// <summary>
	/// Unknown is value 0, so a platform that was never assigned reads as Unknown.
	/// </summary>
	public enum RuntimePlatform
	{
		
		Unknown,
		iOS,
		Android
		
	}

	#endregion
	
	#endregion
	
	public interface IUpdatableCollectionDataSource<T>
	{
		
		string Value
		{
			
			get;
			
		}
		
		
		///<summary>
		///Use this method to rebuild the source of the iface collection if needed
		///<para>This method should only be necessary when the internally managed data source has changed</para>
		///</summary>
		void UpdateSource();
		
		///<summary>
		///Use this method to create a cached collection of the type of the source type. This is generally the managed data source for the collection.
		///</summary>
		ICollection<T> ToCollection();
		
	}
	#endregion
	
}
namespace xCore
{
	/// <summary>
	/// StringEnumConverter makes Json.NET write the member name, such as "Hebrew", instead of 1.
	/// Renaming a member changes the JSON and stops older JSON from reading back.
	/// </summary>
	[Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
	public enum CalendarType
	{
		Gregorian,
		Hebrew
	}
}

namespace xCore.xGateway
{
	/// <summary>
	/// The enum <c>EnumCommandType</c> is essential for support, do not change it or refactor any of the contained
	/// enumerations.
	/// </summary>
	public enum EnumCommandType
	{
		
		/// <summary>
		/// Values are positional with no explicit numbers: None is 0, CC_Sale is 1 and Check_Sale
		/// is 14. Inserting or removing a member renumbers everything after it, so new commands can
		/// only be added after Admin_GiftLinkAccount.
		/// </summary>
		None,
		CC_Sale,
		CC_AuthOnly,
		CC_Capture,
		CC_PostAuth,
		CC_VoidRelease,
		CC_Credit,
		CC_Void,
		CC_CreditVoid,
		CC_Refund,
		CC_Save,
		CC_VoidRefund,
		CC_Settle,
		CC_Balance,
		Check_Sale,
		Check_Credit,
		Check_Void,
		Check_Save,
		Check_Refund,
		Check_VoidRefund,
		Report_Approved,
		Report_Declined,
		Report_Log,
		Report_All,
		Report_Auth,
		Report_Transaction,
		Report_Transactions,
		Report_Liability,
		Report_RequestResponse,
		Report_GiftApproved,
		Report_GiftSummary,
		Report_GiftDetailed,
		Report_Batch,
		Report_Close,
		Report_CurDay,
		Report_PrevDay,
		Report_ThirdDay,
		Report_EBTWApl,
		Ebtfs_AuthOnly,
		Ebtfs_Sale,
		Ebtfs_Return,
		Ebtfs_Credit,
		Ebtfs_Balance,
		Ebtfs_Voucher,
		Ebtfs_Void,
		Ebtcb_AuthOnly,
		Ebtcb_Cash,
		Ebtcb_Sale,
		Ebtcb_Balance,
		Ebtcb_Void,
		Ebtw_AuthOnly,
		Ebtw_Capture,
		Ebtw_Sale,
		Ebtw_Balance,
		Ebtw_Voucher,
		Ebtw_Void,
		Fraud_Submit,
		Fraud_ReSubmit,
		Fraud_Adjust,
		Fraud_Save,
		Gift_Issue,
		Gift_Redeem,
		Gift_Balance,
		Gift_AddCard,
		Gift_Deactivate,
		Gift_Activate,
		Gift_UpdateCard,
		PrepaidGift_Activate,
		PrepaidGift_Deactivate,
		PrepaidGift_Reload,
		PrepaidGift_ReloadVoid,
		Admin_GiftAddCard,
		Gift_Expire,
		Grant_Void,
		Grant_Refund,
		Grant_Recommendation,
		Trn_Signature,
		EMV_CAPK,
		File_EMVRead,
		OOS_Validate,
		/// <summary>
		/// Members are not grouped by prefix. Only the declaration order sets their values.
		/// </summary>
		Report_RecentBatches,
		EMV_AID,
		CC_Encrypt,
		Cash_Sale,
		CC_Adjust,
		CC_Authenticate3D,
		Device_SendData,
		Device_GetData,
		Device_GetSignature,
		Device_GetFormEvent,
		Device_ShowWelcomeScreen,
		Device_Download,
		Device_GetScreenshot,
		Device_GetSignatureData,
		Device_ShowItems,
		Device_Initialize,
		Device_PromptForConfirmation,
		Report_MerMCC,
		ERP_UpdateStatus,
		ERP_FulfillOrder,
		ERP_CancelOrder,
		Settle_Closed,
		Check_Adjust,
		L3,
		Xfer_Out,
		Xfer_In,
		Admin_BuildResponseOutgoing,
		Report_Net,
		Xfer_Void,
		CC_Uncapture,
		Report_Related,
		Settle_GetUnsettledBatches,
		Settle_Batch,
		Report_GetUnsettledBatches,
		Report_GetFailedBatches,
		Settle_ClearingFile,
		Settle_GetUnprocessedClearingFiles,
		Settle_ProcessAckFile,
		CC_Lookup,
		EbtOnline_Initiate,
		EbtOnline_Balance,
		EbtOnline_FsSale,
		EbtOnline_CbSale,
		EbtOnline_Refund,
		EbtOnline_Void,
		CC_SplitCapture,
		Report_InProgressTransactions,
		Admin_FieldEdit,
		Admin_SetError,
		CC_AuthClose,
		Crypto_Initiate,
		Crypto_Sale,
		Admin_AuthenticateEngine,
		Processor_Keys,
		Report_FSAEpl,
		AvsOnly,
		Report_Deposit,
		Xfer_OutRefund,
		Xfer_InRefund,
		Admin_GiftLinkAccount,
		/// <summary>
		/// How a payment-engine terminal takes the card: attended, and attended with a printed receipt.
		/// </summary>
		CreditCardSAttendedY,
		CreditCardAttendedYP
	}
	
}
namespace xCore.IpUtility
{
	public sealed class ymwIp
	{
	}
}
#pragma warning restore 108, 114, 162, 219, 169, 105, 109
