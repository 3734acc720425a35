/*
 * Holds shared gateway definitions: two exception types that sort failures into declines and
 * transient errors, private endpoint base addresses, public status strings, markers for encrypted
 * data, and a helper that clears a request's line items. The class is sealed, has no instance
 * members and holds no mutable state, so callers use it only through its static members and nested
 * types.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Runtime.CompilerServices;
using xCore.xGateway.Transaction;

namespace xCore.xGateway
{
	/// <summary>
	/// StandardModule marks this class as a Visual Basic module, so VB callers can use its members
	/// without naming the class.
	/// </summary>
	[StandardModule]
	public sealed class modGateway
	{
		/// <summary>
		/// Declines carry the IExceptionMetadata values: extra text to log, whether to log at info
		/// level, and whether the exception may be exposed.
		/// </summary>
		public sealed class DeclinedException : Exception, IExceptionMetadata
		{
			private static Type _CachedType;

			private string _AdditionalTextToLog;

			private bool _IsInfoLogLevel;

			private bool _IsExposable;

			/// <summary>
			/// Being get-only and static, this property can be assigned only inside the static
			/// constructor.
			/// </summary>
			public static Type CachedType
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get;
			}

			/// <summary>
			/// These get-only properties can be assigned only inside the constructors, so their
			/// values are fixed once the exception exists.
			/// </summary>
			public string AdditionalTextToLog
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get;
			}

			public bool IsInfoLogLevel
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get;
			}

			public bool IsExposable
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			static DeclinedException()
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public DeclinedException(string message)
			{
			}
		}

		/// <summary>
		/// Takes another exception in its constructor and, unlike DeclinedException, does not
		/// implement IExceptionMetadata.
		/// </summary>
		public sealed class TransientException : Exception
		{
			private static Type _CachedType;

			public static Type CachedType
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			static TransientException()
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public TransientException(Exception exception)
			{
			}
		}

		/// <summary>
		/// The endpoint constants are private, so only this class can refer to them. Each value
		/// ends with a slash, and some name an explicit port.
		/// </summary>
		private const string xGatewayURL_X1 = "https://x1.payments.example/";

		private const string xGatewayURL_X2 = "https://x2.payments.example/";

		private const string xGatewayURL_B1 = "https://b1.payments.example/";

		private const string xGatewayURL_US_WEST_2 = "https://us-west-2.gateway.payments.example/";

		private const string xGatewayURL_US_EAST_2 = "https://us-east-2.gateway.payments.example/";

		private const string xGatewayURL_STANDBY_US_WEST_2 = "https://standby-us-west-2.gateway.payments.example/";

		private const string xGatewayURL_STANDBY_US_EAST_2 = "https://standby-us-east-2.gateway.payments.example/";

		private const string xGatewayURL_STG_US_WEST_2 = "https://stg-us-west-2.gateway.payments.example/";

		private const string xGatewayURL_STG_US_EAST_2 = "https://stg-us-east-2.gateway.payments.example/";

		private const string xGatewayURL_X1_GB = "https://x1.altbackup.example/";

		private const string xGatewayURL_B1_GB = "https://b1.altbackup.example/";

		private const string xGatewayURL_X1_CB = "https://x1.paymentsbackup.example/";

		private const string xGatewayURL_B1_CB = "https://b1.paymentsbackup.example/";

		private const string xGatewayURL_W8 = "https://w8.payments.example/";

		private const string xGatewayURL_LB1 = "https://lb1.payments.example/";

		private const string xGatewayURL_STG1 = "https://stg1.payments.example/";

		private const string xGatewayURL_E2 = "https://e2.payments.example/";

		private const string xGatewayURL_W2 = "https://w2.payments.example/";

		private const string xGatewayURL_W2S = "https://w2s.payments.example/";

		private const string xGatewayURL_API = "https://api.payments.example/";

		private const string xGatewayURL_DEV_API = "https://devapi.payments.example/";

		private const string xGatewayURL_TST_API = "https://tstapi.payments.example/";

		private const string xGatewayURL_CDN = "https://cdn.payments.example/";

		private const string xGatewayURL_DEV_CDN = "https://devcdn.payments.example/";

		private const string xGatewayURL_TST_CDN = "https://tstcdn.payments.example/";

		private const string xGatewayURL_OB_CDN = "http://ob-cdn.payments.example/";

		private const string xGatewayURL_OB1_59433 = "https://ob1.payments.example:59443/";

		private const string xGatewayURL_OB2_59433 = "https://ob2.payments.example:59443/";

		private const string xGatewayURL_STG1_59433 = "https://stg1.payments.example:59433/";

		private const string xGatewayURL_X1_60443 = "https://x1.payments.example:60443/";

		private const string xGatewayURL_STG1_60443 = "https://stg1.payments.example:60443/";

		private const string xGatewayURL_QA_US_WEST_2 = "https://us-west-2.devgateway.payments.example/";

		private const string xGatewayURL_QA_US_EAST_2 = "https://us-east-2.devgateway.payments.example/";

		/// <summary>
		/// Public constants are copied into calling assemblies at compile time, so changing a value
		/// needs those callers to be rebuilt.
		/// </summary>
		public const string xStatus_Approved = "Approved";

		public const string xStatus_Declined = "Declined";

		public const string xStatus_Error = "Error";

		public const string xStatus_Success = "Success";

		public const string xStatus_InProgress = "InProgress";

		/// <summary>
		/// Both markers begin with a pipe character and share the same form, although only the
		/// second name ends in Suffix.
		/// </summary>
		public const string EncryptedNeo2 = "|EncryptedNEO2";

		public const string EncryptedPaxSuffix = "|EncryptedPax";

		/// <summary>
		/// Sets the list to null rather than emptying it, so later readers of LineItems must handle
		/// null. A null request throws a NullReferenceException here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void LineItems_Remove(Transaction.Request request)
		{
			request.LineItems = null;
		}
	}
}
