using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

#pragma warning disable 108, 114, 162, 219, 169, 105, 109

namespace xCore
{
	#pragma warning disable 108, 114
		
		/// <summary>
		/// This is a sealed container. Its nested types are referred to as
		/// CreditCards.CreditCardInfo and so on.
		/// </summary>
		public sealed class CreditCards
		{

			/// <summary>
			/// Carries credit to our credit card specific fields
			/// </summary>
			public class CreditCardInfo
			{
				
				#region [ Fields & Constructors ]
				
				/// <summary>
				/// NoInlining stops the JIT from inlining this constructor, so it stays a separate
				/// frame in stack traces.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				public CreditCardInfo()
				{
				}
				
				private string _Magstripe;
				public string CardNumber;
				public string EncryptedData;
				public string Exp;
				public string Name;
				public string ServiceCode;
                // Single Use Token
				public string Token;
                // indicate the track1/2 is encrypted
				public bool Encrypted;
                // Gift BIN list.
				public string GiftBINs;
                // Contactless Temporary. Do not save into Receipt.
				public bool ContactlessTemp;
                // Throw EX if No Card or No Card Number
				public bool ThrowEx;
                // Force adding Exp.
				public bool ForceAddExp;
                // Indicate Exp must contain 2 digit month with 0 prefix in yyMM.
				public bool RequiresBasicExp;
                #endregion
				
				#region [ Properties ]
				
				public string MagStripe
				{
					[MethodImpl(MethodImplOptions.NoInlining)]
					set
					{
                    }
				}
				
				///<summary>
				///Exp as represented by xCore.xGateway.DataObject.EnumExpFormat.FourDigit
				///</summary>
				public string Exp_FourDigit
				{
					[MethodImpl(MethodImplOptions.NoInlining)]
					set
					{
                    }
				}
				
				///<summary>
				///Exp as represented by xCore.xGateway.DataObject.EnumExpFormat.yyMM
				///</summary>
				public string Exp_yyMM
				{
					[MethodImpl(MethodImplOptions.NoInlining)]
					get
					{
                        return default;
					}
				}
				#endregion
				
				#region [ Methods ]
		
				[MethodImpl(MethodImplOptions.NoInlining)]
				public void CardLooksLikeTokenSetToken()
				{
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
				public void CardNumberTokenLuhnCheckSetToken(List<int> luhnCheckTokens)
				{
                }
                #endregion
			}
			
			/// <summary>
			/// Derives from CreditCardInfo, so a gift card can be passed anywhere a CreditCardInfo
			/// is expected. It adds a PIN and separate track fields.
			/// </summary>
			public class GiftCardInfo : CreditCardInfo
			{
				
				#region [ Fields & Constructors ]
				
				public string Pin;
				public string Track1;
				public string Track2;
				
				[MethodImpl(MethodImplOptions.NoInlining)]
				public GiftCardInfo()
				{
				}
				#endregion
			}
			
			#region [ Old DUKPT ALPHA code. Must keep to deserialize older data ]
			
			/// <summary>
			/// Json.NET matches members by name, so renaming this class's KeySerialNumber field
			/// stops it from being filled from older stored data.
			/// </summary>
			public class DUKPT
			{
				///<summary>key serial number</summary>
				public string KeySerialNumber;
				
				[MethodImpl(MethodImplOptions.NoInlining)]
				public DUKPT()
				{
				}
			}
			
			#endregion
			
			/// <summary>
			/// Values are positional: Unknown is 0, Visa is 4 and TestDaf is 20. New card types
			/// must be added at the end so stored numbers keep their meaning.
			/// </summary>
			public enum EnumCardTypes
			{
				Unknown,
				EBT,
				GiftCard,
				Amex,
				Visa,
				MasterCard,
				Discover,
				Diners,
				JCB,
				FleetOne,
				FleetCor,
				MCFleet,
				VisaFleet,
				Voyager,
				WEX,
				OJC,
				DonorsFund,
				Pledger,
				UnionPay,
				Matbia,
				TestDaf
			}
			
			public enum EnumEncodingScheme
			{
				Base64,
				Hex
			}
			
			/// <summary>
			/// DefaultSetting is 0, so a value that was never assigned falls back to the default
			/// behavior.
			/// </summary>
			public enum EnumTaxAdjust
			{
				DefaultSetting,
				SendAlert,
				AutoAdjustTax,
				DoNotSendAlert
			}
		}
	#pragma warning restore 108, 114
}
#pragma warning restore 108, 114, 162, 219, 169, 105, 109
