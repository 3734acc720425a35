/*
 * Defines a receipt as a report result derived from xGatewayBaseReportResult. It carries
 * write-only properties for the result and error, numbered header, endorsement and footer text,
 * identifiers, EMV data, AVS and CVV results, remaining balances, a convenience fee, a language
 * and CVM values. Every property declares only a setter, so callers can assign values but cannot
 * read them back through the property.
 */
using static xCore.xEMV;

namespace xCore.xGateway
{
	public class Receipt : xGatewayBaseReportResult
	{
		/// <summary>
		/// The first member, en_US, has the underlying value 0, so it is the default of any
		/// unassigned EnumLanguage field, including _xLanguage.
		/// </summary>
		public enum EnumLanguage
		{
			en_US,
			fr_CA
		}

		/// <summary>
		/// The body is empty, so each field keeps its language default: null for strings, 0 for
		/// _xConvenienceFee and en_US for _xLanguage.
		/// </summary>
		public Receipt()
		{
		}

		/// <summary>
		/// Each property below follows the same shape: a private backing field next to a public
		/// property that has a set accessor and no get accessor.
		/// </summary>
		private string _xID;
		public string xID
		{
			set {}
		}

		private string _xResult;
		public string xResult
		{
			set {}
		}

		private string _xError;
		public string xError
		{
			set {}
		}

		private string _xCommandString;
		public string xCommandString
		{
			set {}
		}

		/// <summary>
		/// Header lines run from 1 to 7, endorsement lines from 1 to 6, and footer lines from 1 to
		/// 7, so the three numbered groups are not the same length.
		/// </summary>
		private string _xHeader1;
		public string xHeader1
		{
			set {}
		}

		private string _xHeader2;
		public string xHeader2
		{
			set {}
		}

		private string _xHeader3;
		public string xHeader3
		{
			set {}
		}

		private string _xHeader4;
		public string xHeader4
		{
			set {}
		}

		private string _xHeader5;
		public string xHeader5
		{
			set {}
		}

		private string _xHeader6;
		public string xHeader6
		{
			set {}
		}

		private string _xHeader7;
		public string xHeader7
		{
			set {}
		}
		private string _xMID;
		public string xMID
		{
			set {}
		}

		private string _xTID;
		public string xTID
		{
			set {}
		}

		private string _xEndorse1;
		public string xEndorse1
		{
			set {}
		}

		private string _xEndorse2;
		public string xEndorse2
		{
			set {}
		}

		private string _xEndorse3;
		public string xEndorse3
		{
			set {}
		}

		private string _xEndorse4;
		public string xEndorse4
		{
			set {}
		}

		private string _xEndorse5;
		public string xEndorse5
		{
			set {}
		}

		private string _xEndorse6;
		public string xEndorse6
		{
			set {}
		}

		private string _xFooter1;
		public string xFooter1
		{
			set {}
		}

		private string _xFooter2;
		public string xFooter2
		{
			set {}
		}

		private string _xFooter3;
		public string xFooter3
		{
			set {}
		}

		private string _xFooter4;
		public string xFooter4
		{
			set {}
		}

		private string _xFooter5;
		public string xFooter5
		{
			set {}
		}

		private string _xFooter6;
		public string xFooter6
		{
			set {}
		}

		private string _xFooter7;
		public string xFooter7
		{
			set {}
		}

		private string _xTrace;
		public string xTrace
		{
			set {}
		}

		private string _xRetrievalRefNum;
		public string xRetrievalRefNum
		{
			set {}
		}

		private string _xServiceCode;
		public string xServiceCode
		{
			set {}
		}

		private string _xAIDName;
		public string xAIDName
		{
			set {}
		}

		private string _xAID;
		public string xAID
		{
			set {}
		}

		private string _xTVR;
		public string xTVR
		{
			set {}
		}

		private string _xIAD;
		public string xIAD
		{
			set {}
		}

		private string _xTSI;
		public string xTSI
		{
			set {}
		}

		private string _xAvsResult;
		public string xAvsResult
		{
			set {}
		}

		private string _xAvsResultCode;
		public string xAvsResultCode
		{
			set {}
		}

		private string _xCvvResult;
		public string xCvvResult
		{
			set {}
		}

		private string _xCvvResultCode;
		public string xCvvResultCode
		{
			set {}
		}

		private string _xDeviceAuthURL;
		public string xDeviceAuthURL
		{
			set {}
		}
		private string _xInternalID;
		public string xInternalID
		{
			set {}
		}
		/// <summary>
		/// The three remaining balances are held as strings, not as numbers.
		/// </summary>
		private string _xRemainingBalanceEBTFS;
		public string xRemainingBalanceEBTFS
		{
			set {}
		}
		private string _xRemainingBalanceEBTCB;
		public string xRemainingBalanceEBTCB
		{
			set {}
		}
		private string _xRemainingBalanceEBTW;
		public string xRemainingBalanceEBTW
		{
			set {}
		}
		/// <summary>
		/// This is the only decimal member, so an unassigned fee stays 0 rather than null.
		/// </summary>
		private decimal _xConvenienceFee;
		public decimal xConvenienceFee
		{
			set {}
		}
		private EnumLanguage _xLanguage;
		/// <summary>
		/// Both enum-typed properties, xLanguage and CVM, carry the xEnumAsString attribute.
		/// </summary>
		[xEnumAsString]
		public EnumLanguage xLanguage
		{
			set {}
		}

		private string _xCVM;
		public string xCVM
		{
			set {}
		}
		/// <summary>
		/// CVM has no private backing field, and xCVM is a separate string property.
		/// </summary>
		[xEnumAsString]
		public EnumCVM CVM
		{ 
			set {}
		}

	}
}
