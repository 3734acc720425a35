/*
 * Declares gateway enums for check type, host, SEC code, industry, refund fee, chargeback status
 * and entity, as plain named values with no logic.
 */
using System;
using System.ComponentModel;

#pragma warning disable 108, 114, 162, 219, 169, 105, 109

namespace xCore.xGateway
{
	public enum EnumCheckType
	{
		Personal,
		Business
	}
	
	public enum eHost
	{
		X1,
		X2,
		B1,
		W5,
		W8,
		STG1,
		STG_A,
		E2,
		W2,
		W2S,
		API,
		DEV_API,
		TST_API,
		CDN,
		DEV_CDN,
		TST_CDN,
		LB1,
		None,
		X1_STANDBY,
		X1_GB,
		B1_GB,
		X1_CB,
		B1_CB,
		US_WEST_2,
		US_EAST_2,
		STANDBY_US_WEST_2,
		STANDBY_US_EAST_2,
		STG_US_WEST_2,
		STG_US_EAST_2,
		QA_US_WEST_2,
		QA_US_EAST_2
	}
	
	public enum SecCode
	{
		None,
		CCD,
		POS,
		PPD,
		TEL,
		WEB
	}
	
	public enum EnumIndustryType
	{
		none,
		retail,
		moto,
		ecommerce,
		autorental,
		lodging,
		restaurant,
		supermarket,
		fuel,
		charity
	}
	
	public enum RefundFee
	{
		/// <summary>
		/// The Description text gives a readable label that TypeDescriptor or reflection can read
		/// in place of the member name.
		/// </summary>
		[Description("Auth Fee Only")]
		AuthFeeOnly,
		[Description("No Fee")]
		NoFee
	}
	/// <summary>
	/// Any use of this enum raises a compiler warning carrying this message.
	/// </summary>
	[Obsolete("This is not currently implemented.")]
	public enum EnumFinalAuthInd
	{
		Unknown,
		PreAuth,
		Final
	}
	
	public enum ChargebackStatus
	{
		Pending,
		/// <summary>
		/// Pending is 0, and later members carry explicit numbers out of declaration order, so
		/// values must be mapped by number, not by position.
		/// </summary>
		Awaiting_Response = 6,
		Cancelled = 5,
		Retrieval = 13,
		Chargeback = 14,
		Funded = 15,
		Settled = 16,
		ChargebackReversal = 17,
		Returned = 18,
		Hold = 19,
		Rejected = 20,
		UnauthorizedReturn = 21
	}
	
	public enum Entity
	{
		Fiserv,
		Belvilix
	}
	
	
}
#pragma warning restore 108, 114, 162, 219, 169, 105, 109
