/*
 * Collects the fields of a gateway request as write-only properties on an abstract partial base
 * class that derived request types build on. Each field setter does two things in order: it stores
 * the value in a private backing field, then adds the property's own name to UpdatedProperties.
 * The object therefore holds both the values and a record of which fields a caller assigned, and
 * that record includes assignments of null, zero or false. ListType and AdditionalParameters are
 * the only readable properties and follow their own rules. A few helper methods turn DateTime
 * values into formatted strings and pass them through the matching string setters, so the name is
 * recorded the same way.
 */
using System;
using System.Runtime.CompilerServices;

namespace xCore.xGateway
{    
    public abstract partial class xGatewayBase : IymwDictionary
    {
        /// <summary>
        /// The constructor is protected and empty, and the class is abstract, so only derived types
        /// construct it. All setup comes from field initializers such as the one for
        /// _AdditionalParameters, which run before this body. NoInlining, used throughout the
        /// class, stops the JIT from inlining a member into its callers, so each accessor stays a
        /// separate call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected xGatewayBase()
        {
        }

        /// <summary>
        /// Backing value for ListType. Unlike the x-prefixed fields, changing it never adds an
        /// entry to UpdatedProperties.
        /// </summary>
        private ymwDictionary.EnumListTypes _ListType;
        /// <summary>
        /// ListType is one of only two properties in this class with a getter, so its value can be
        /// read back directly, unlike the write-only fields below.
        /// </summary>
        public ymwDictionary.EnumListTypes ListType
        {
            // Returns the stored enum value as is. If the property was never assigned, the result
            // is the enum's default value.
            [MethodImpl(MethodImplOptions.NoInlining)] get => _ListType;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The field is assigned before SetPropertyUpdatesCallback runs, so any read of
                // ListType during that call already returns the new value.
                _ListType = value;
                // Passes the AddUpdatedPropertyToListType method group, which becomes a delegate
                // bound to this instance. This setter adds nothing to UpdatedProperties itself;
                // whatever tracking follows goes through that callback.
                SetPropertyUpdatesCallback(AddUpdatedPropertyToListType);
            }
        }

        /// <summary>
        /// Starts as an empty ymwDictionary. The setter below only ever assigns a non-null value to
        /// this field, so reads through AdditionalParameters get an object rather than null.
        /// </summary>
        private ymwDictionary _AdditionalParameters = new ymwDictionary();
        public ymwDictionary AdditionalParameters
        {
            // Returns the current dictionary object itself, so a caller can add entries to it
            // directly without going through the setter.
            [MethodImpl(MethodImplOptions.NoInlining)] get => _AdditionalParameters;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // A non-null value replaces the stored dictionary outright. Entries held by the
                // previous dictionary are dropped, not merged into the new one.
                if (value != null)
                {
                    _AdditionalParameters = value;
                }
                else
                {
                    // Null does not clear the field. Instead, the current dictionary is emptied in
                    // place, so any code still holding the object returned earlier by the getter
                    // sees it become empty as well. Neither branch records anything in
                    // UpdatedProperties.
                    _AdditionalParameters.Clear();
                }
            }
            
        }

        /// <summary>
        /// Holds the last value given to xKey. The property has no getter, so inside the class this
        /// field is the only place the value can be read.
        /// </summary>
        private string _xKey;

        /// <summary>
        /// The property is write-only, so callers cannot read xKey back through it. Assigning it
        /// again overwrites the field and calls UpdatedProperties.Add once more with the same name.
        /// </summary>
        public string xKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The field is written first and the name recorded second. nameof(xKey) becomes
                // the text xKey at compile time, so renaming the property also renames the entry
                // it records.
                _xKey = value;
                UpdatedProperties.Add(nameof(xKey));
            }
        }


        /// <summary>
        /// Backing store for xVersion, kept as text. No parsing or format check is applied to the
        /// version string.
        /// </summary>
        private string _xVersion;
        public string xVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xVersion = value;
                UpdatedProperties.Add(nameof(xVersion));
            }
        }


        /// <summary>
        /// Follows the same store-then-record pattern as xKey. Any string is accepted, including
        /// null or empty, and it still adds xSoftwareName to UpdatedProperties.
        /// </summary>
        private string _xSoftwareName;
        public string xSoftwareName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xSoftwareName = value;
                UpdatedProperties.Add(nameof(xSoftwareName));
            }
        }


        /// <summary>
        /// Assigning null still records the name. The record therefore shows that a caller assigned
        /// the field, not that the field holds a usable value.
        /// </summary>
        private string _xSoftwareVersion;
        public string xSoftwareVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xSoftwareVersion = value;
                UpdatedProperties.Add(nameof(xSoftwareVersion));
            }
        }


        /// <summary>
        /// Kept separate from xSoftwareName. Each has its own backing field and its own entry name,
        /// so setting one never records the other.
        /// </summary>
        private string _xSDKName;
        public string xSDKName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xSDKName = value;
                UpdatedProperties.Add(nameof(xSDKName));
            }
        }


        /// <summary>
        /// Same pattern as xSDKName. The version text is stored without being checked against any
        /// format.
        /// </summary>
        private string _xSDKVersion;
        public string xSDKVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xSDKVersion = value;
                UpdatedProperties.Add(nameof(xSDKVersion));
            }
        }

        /// <summary>
        /// The recorded name comes from nameof, so it keeps this property's exact casing: Sdk, not
        /// the SDK spelling used by xSDKName and xSDKVersion.
        /// </summary>
        private string _xSdkArchitecture;
        public string xSdkArchitecture
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xSdkArchitecture = value;
                UpdatedProperties.Add(nameof(xSdkArchitecture));
            }
        }

        /// <summary>
        /// Stored as plain text. Assigning an empty string counts as an assignment and adds
        /// xOsVersion to the record.
        /// </summary>
        private string _xOsVersion;
        public string xOsVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xOsVersion = value;
                UpdatedProperties.Add(nameof(xOsVersion));
            }
        }


        /// <summary>
        /// Another free-text field with the same two steps: store the value, then record
        /// nameof(xComputerName).
        /// </summary>
        private string _xComputerName;
        public string xComputerName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xComputerName = value;
                UpdatedProperties.Add(nameof(xComputerName));
            }
        }


        /// <summary>
        /// The user name text is stored verbatim, with no trimming or length limit in this setter.
        /// </summary>
        private string _xUserName;
        public string xUserName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xUserName = value;
                UpdatedProperties.Add(nameof(xUserName));
            }
        }


        /// <summary>
        /// This field is written by two routes: the xCommand setter below, and the xCommandType
        /// setter further down, which stores the text form of an enum value here.
        /// </summary>
        private string _xCommand;
        public string xCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // When xCommand is set directly, any string is stored, even one that no
                // EnumCommandType value would produce.
                _xCommand = value;
                UpdatedProperties.Add(nameof(xCommand));
            }
        }


        /// <summary>
        /// Has a different field and entry name from xSerialNumber further down. Setting one
        /// neither sets nor records the other.
        /// </summary>
        private string _xDeviceSerialNumber;
        public string xDeviceSerialNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xDeviceSerialNumber = value;
                UpdatedProperties.Add(nameof(xDeviceSerialNumber));
            }
        }


        /// <summary>
        /// Holds already-formatted text. SetBeginDate fills it from a DateTime, while assigning
        /// xBeginDate directly stores any string unchanged, in whatever layout the caller chose.
        /// </summary>
        private string _xBeginDate;
        public string xBeginDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Both routes end at this setter, so the name xBeginDate is recorded whether the
                // caller passed a string or a DateTime.
                _xBeginDate = value;
                UpdatedProperties.Add(nameof(xBeginDate));
            }
        }

        
        /// <summary>
        /// Converts the DateTime to text and assigns it through the xBeginDate setter rather than
        /// the field, so the value is stored and the name is recorded in one step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetBeginDate(DateTime beginDate)
        {
            // The pattern gives a four-digit year, two-digit month and day, a 24-hour hour,
            // minutes, seconds and five fractional-second digits. Extra precision is cut off, so
            // 0.1234567 seconds prints as .12345. The DateTime's Kind is not written, so the text
            // carries no time zone. No culture is passed, so the ':' in the pattern uses the
            // current culture's time separator.
            xBeginDate = beginDate.ToString("yyyy-MM-dd HH:mm:ss.fffff");
        }

        /// <summary>
        /// Holds formatted text for the end date. It is filled either directly or by SetEndDate, in
        /// the same way as _xBeginDate.
        /// </summary>
        private string _xEndDate;
        public string xEndDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xEndDate = value;
                UpdatedProperties.Add(nameof(xEndDate));
            }
        }


        /// <summary>
        /// Mirrors SetBeginDate for the end date and uses the same five-digit fraction pattern, so
        /// the two dates come out in matching form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetEndDate(DateTime endDate)
        {
            // Goes through the xEndDate setter, so the name xEndDate is recorded along with the
            // formatted value.
            xEndDate = endDate.ToString("yyyy-MM-dd HH:mm:ss.fffff");
        }

        /// <summary>
        /// Card number text is stored as given. This setter does no trimming, no digit check and no
        /// length check.
        /// </summary>
        private string _xCardNum;
        public string xCardNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCardNum = value;
                UpdatedProperties.Add(nameof(xCardNum));
            }
        }


        /// <summary>
        /// The expiration is kept as plain text. This class imposes no month or year layout on it.
        /// </summary>
        private string _xExp;
        public string xExp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xExp = value;
                UpdatedProperties.Add(nameof(xExp));
            }
        }


        /// <summary>
        /// Stored and recorded like any other string field. An empty value still produces an xCVV
        /// entry.
        /// </summary>
        private string _xCVV;
        public string xCVV
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCVV = value;
                UpdatedProperties.Add(nameof(xCVV));
            }
        }


        /// <summary>
        /// Separate from xBillStreet and xShipStreet further down. Each of the three records only
        /// its own name.
        /// </summary>
        private string _xStreet;
        public string xStreet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xStreet = value;
                UpdatedProperties.Add(nameof(xStreet));
            }
        }


        /// <summary>
        /// Separate from xBillZip and xShipZip. Setting xZip does not fill either of those.
        /// </summary>
        private string _xZip;
        public string xZip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xZip = value;
                UpdatedProperties.Add(nameof(xZip));
            }
        }


        /// <summary>
        /// Stores the text exactly as given and records xAuthCode, with no format rule applied.
        /// </summary>
        private string _xAuthCode;
        public string xAuthCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xAuthCode = value;
                UpdatedProperties.Add(nameof(xAuthCode));
            }
        }


        /// <summary>
        /// Typed as string, not bool, so whatever text the caller supplies is kept verbatim instead
        /// of being reduced to true or false.
        /// </summary>
        private string _xCardPresent;
        public string xCardPresent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCardPresent = value;
                UpdatedProperties.Add(nameof(xCardPresent));
            }
        }


        /// <summary>
        /// Track text is stored unchanged. Assigning it does not affect xEncryptedSwipe or any EMV
        /// tag field.
        /// </summary>
        private string _xMagstripe;
        public string xMagstripe
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xMagstripe = value;
                UpdatedProperties.Add(nameof(xMagstripe));
            }
        }


        /// <summary>
        /// Stored as an opaque string, and the name is recorded on every assignment.
        /// </summary>
        private string _xDUKPT;
        public string xDUKPT
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xDUKPT = value;
                UpdatedProperties.Add(nameof(xDUKPT));
            }
        }


        /// <summary>
        /// A decimal field starts at 0. Because the name is recorded only when the setter runs,
        /// UpdatedProperties is the only way to tell an explicit 0 from a field that was never set.
        /// </summary>
        private decimal _xTax;
        public decimal xTax
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTax = value;
                UpdatedProperties.Add(nameof(xTax));
            }
        }


        /// <summary>
        /// Assigning false still records xNonTaxable. A false set by a caller and a false left at
        /// the default differ only in that record.
        /// </summary>
        private bool _xNonTaxable;
        public bool xNonTaxable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xNonTaxable = value;
                UpdatedProperties.Add(nameof(xNonTaxable));
            }
        }


        /// <summary>
        /// Any decimal is accepted, negative values and zero included. No range check happens in
        /// this setter.
        /// </summary>
        private decimal _xCashbackAmount;
        public decimal xCashbackAmount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCashbackAmount = value;
                UpdatedProperties.Add(nameof(xCashbackAmount));
            }
        }


        /// <summary>
        /// Same rule as xCashbackAmount: the decimal value is stored unchecked, and the name is
        /// recorded even for 0.
        /// </summary>
        private decimal _xDiscount;
        public decimal xDiscount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xDiscount = value;
                UpdatedProperties.Add(nameof(xDiscount));
            }
        }


        /// <summary>
        /// Tips are stored as decimals without rounding, so a value such as 1.005 keeps all three
        /// decimal places.
        /// </summary>
        private decimal _xTip;
        public decimal xTip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTip = value;
                UpdatedProperties.Add(nameof(xTip));
            }
        }


        /// <summary>
        /// Free-text name field. It does not set xBillFirstName, xBillLastName or any other name
        /// field.
        /// </summary>
        private string _xName;
        public string xName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xName = value;
                UpdatedProperties.Add(nameof(xName));
            }
        }


        /// <summary>
        /// Stored as given. Setting it has no effect on xCardNum or the other card fields.
        /// </summary>
        private string _xToken;
        public string xToken
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xToken = value;
                UpdatedProperties.Add(nameof(xToken));
            }
        }


        /// <summary>
        /// Invoice text is kept verbatim. xIgnoreInvoice is a separate bool with its own entry.
        /// </summary>
        private string _xInvoice;
        public string xInvoice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xInvoice = value;
                UpdatedProperties.Add(nameof(xInvoice));
            }
        }


        /// <summary>
        /// Held as a string, so leading zeros in a terminal number survive.
        /// </summary>
        private string _xTerminalNum;
        public string xTerminalNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTerminalNum = value;
                UpdatedProperties.Add(nameof(xTerminalNum));
            }
        }


        /// <summary>
        /// Stores the text and records xPONum, with no length limit in this setter.
        /// </summary>
        private string _xPONum;
        public string xPONum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xPONum = value;
                UpdatedProperties.Add(nameof(xPONum));
            }
        }


        /// <summary>
        /// Free text, stored unchanged, including line breaks or empty strings.
        /// </summary>
        private string _xComments;
        public string xComments
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xComments = value;
                UpdatedProperties.Add(nameof(xComments));
            }
        }


        /// <summary>
        /// Kept apart from xComments. Each records only its own name.
        /// </summary>
        private string _xDescription;
        public string xDescription
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xDescription = value;
                UpdatedProperties.Add(nameof(xDescription));
            }
        }


        /// <summary>
        /// Stored as text with no address parsing. xUseClientIP is a separate bool and does not
        /// change this value.
        /// </summary>
        private string _xIP;
        public string xIP
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xIP = value;
                UpdatedProperties.Add(nameof(xIP));
            }
        }


        /// <summary>
        /// Don't use this. This field is ignored by the gateway.
        /// </summary>
        private string _xEmail;
        /// <summary>
        /// Even so, the setter stores the value and records xEmail like every other field, so an
        /// assignment still appears in UpdatedProperties.
        /// </summary>
        public string xEmail
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xEmail = value;
                UpdatedProperties.Add(nameof(xEmail));
            }
        }

        /// <summary>
        /// A string field, so the caller decides how the value is written. The setter stores it
        /// without interpreting it.
        /// </summary>
        private string _xCustReceipt;
        public string xCustReceipt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCustReceipt = value;
                UpdatedProperties.Add(nameof(xCustReceipt));
            }
        }


        /// <summary>
        /// Stored verbatim; no phone-number formatting is applied.
        /// </summary>
        private string _xFax;
        public string xFax
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xFax = value;
                UpdatedProperties.Add(nameof(xFax));
            }
        }


        /// <summary>
        /// A bool whose assignment is recorded even when the value is false, the same as its
        /// default.
        /// </summary>
        private bool _xIncremental;
        public bool xIncremental
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xIncremental = value;
                UpdatedProperties.Add(nameof(xIncremental));
            }
        }



        /// <summary>
        /// Kept as a string rather than a bool, so whatever indicator text the caller passes is
        /// kept exactly.
        /// </summary>
        private string _xRecurringIndicator;
        public string xRecurringIndicator
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xRecurringIndicator = value;
                UpdatedProperties.Add(nameof(xRecurringIndicator));
            }
        }



        /// <summary>
        /// A bool flag. Setting it twice records the name twice, and the second value wins.
        /// </summary>
        private bool _xPinlessDebit;
        public bool xPinlessDebit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xPinlessDebit = value;
                UpdatedProperties.Add(nameof(xPinlessDebit));
            }
        }


        /// <summary>
        /// Same bool pattern: the last assignment wins, and each assignment adds xReturnBalance
        /// again.
        /// </summary>
        private bool _xReturnBalance;
        public bool xReturnBalance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xReturnBalance = value;
                UpdatedProperties.Add(nameof(xReturnBalance));
            }
        }


        /// <summary>
        /// Stored and recorded like the other bool flags. The default false is not recorded until
        /// someone assigns it.
        /// </summary>
        private bool _xPresale;
        public bool xPresale
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xPresale = value;
                UpdatedProperties.Add(nameof(xPresale));
            }
        }


        private string _xPE;
        public string xPE
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xPE = value;
                UpdatedProperties.Add(nameof(xPE));
            }
        }


        /// <summary>
        /// Vendor text is stored unchanged and recorded under xVendorID.
        /// </summary>
        private string _xVendorID;

        public string xVendorID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xVendorID = value;
                UpdatedProperties.Add(nameof(xVendorID));
            }
        }


        /// <summary>
        /// Billing name and address fields each have their own entry. Setting only xBillFirstName
        /// and xBillLastName records those two names and none of the other billing names.
        /// </summary>
        private string _xBillFirstName;
        public string xBillFirstName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xBillFirstName = value;
                UpdatedProperties.Add(nameof(xBillFirstName));
            }
        }


        /// <summary>
        /// Optional middle name. If it is never assigned, nothing is recorded for it.
        /// </summary>
        private string _xBillMiddleName;
        public string xBillMiddleName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xBillMiddleName = value;
                UpdatedProperties.Add(nameof(xBillMiddleName));
            }
        }


        /// <summary>
        /// Recorded separately from xBillFirstName, so the two can be set in either order.
        /// </summary>
        private string _xBillLastName;
        public string xBillLastName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xBillLastName = value;
                UpdatedProperties.Add(nameof(xBillLastName));
            }
        }


        /// <summary>
        /// Company text, stored as given, independent of the personal name fields.
        /// </summary>
        private string _xBillCompany;
        public string xBillCompany
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xBillCompany = value;
                UpdatedProperties.Add(nameof(xBillCompany));
            }
        }


        /// <summary>
        /// The first billing address line. It does not set xStreet, which is a separate field.
        /// </summary>
        private string _xBillStreet;
        public string xBillStreet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xBillStreet = value;
                UpdatedProperties.Add(nameof(xBillStreet));
            }
        }


        /// <summary>
        /// The second address line is separate from xBillStreet. Leaving it unset records nothing
        /// for it.
        /// </summary>
        private string _xBillStreet2;
        public string xBillStreet2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xBillStreet2 = value;
                UpdatedProperties.Add(nameof(xBillStreet2));
            }
        }


        /// <summary>
        /// City text, stored without validation.
        /// </summary>
        private string _xBillCity;
        public string xBillCity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xBillCity = value;
                UpdatedProperties.Add(nameof(xBillCity));
            }
        }


        /// <summary>
        /// State is free text. No list of allowed codes is enforced here.
        /// </summary>
        private string _xBillState;
        public string xBillState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xBillState = value;
                UpdatedProperties.Add(nameof(xBillState));
            }
        }


        /// <summary>
        /// Kept as a string, so leading zeros and extended postal formats are preserved.
        /// </summary>
        private string _xBillZip;
        public string xBillZip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xBillZip = value;
                UpdatedProperties.Add(nameof(xBillZip));
            }
        }


        /// <summary>
        /// Country text is stored unchanged. xMerchantCountry is a different field.
        /// </summary>
        private string _xBillCountry;
        public string xBillCountry
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xBillCountry = value;
                UpdatedProperties.Add(nameof(xBillCountry));
            }
        }


        /// <summary>
        /// Stored as text, with no digit-only check.
        /// </summary>
        private string _xBillPhone;
        public string xBillPhone
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xBillPhone = value;
                UpdatedProperties.Add(nameof(xBillPhone));
            }
        }


        /// <summary>
        /// Independent of xBillPhone. Each phone field records its own name.
        /// </summary>
        private string _xBillMobile;
        public string xBillMobile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xBillMobile = value;
                UpdatedProperties.Add(nameof(xBillMobile));
            }
        }


        /// <summary>
        /// The shipping fields mirror the billing fields name for name, but they are stored and
        /// recorded independently. Nothing copies billing values into them.
        /// </summary>
        private string _xShipFirstName;
        public string xShipFirstName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xShipFirstName = value;
                UpdatedProperties.Add(nameof(xShipFirstName));
            }
        }


        /// <summary>
        /// Optional. It is recorded only if assigned.
        /// </summary>
        private string _xShipMiddleName;
        public string xShipMiddleName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xShipMiddleName = value;
                UpdatedProperties.Add(nameof(xShipMiddleName));
            }
        }


        /// <summary>
        /// Stored and recorded the same way as xShipFirstName.
        /// </summary>
        private string _xShipLastName;
        public string xShipLastName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xShipLastName = value;
                UpdatedProperties.Add(nameof(xShipLastName));
            }
        }


        /// <summary>
        /// Company text for shipping, separate from xBillCompany.
        /// </summary>
        private string _xShipCompany;
        public string xShipCompany
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xShipCompany = value;
                UpdatedProperties.Add(nameof(xShipCompany));
            }
        }


        /// <summary>
        /// Separate from both xStreet and xBillStreet.
        /// </summary>
        private string _xShipStreet;
        public string xShipStreet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xShipStreet = value;
                UpdatedProperties.Add(nameof(xShipStreet));
            }
        }


        /// <summary>
        /// The second shipping address line. It is recorded only when set.
        /// </summary>
        private string _xShipStreet2;
        public string xShipStreet2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xShipStreet2 = value;
                UpdatedProperties.Add(nameof(xShipStreet2));
            }
        }


        /// <summary>
        /// Free-text city.
        /// </summary>
        private string _xShipCity;
        public string xShipCity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xShipCity = value;
                UpdatedProperties.Add(nameof(xShipCity));
            }
        }


        /// <summary>
        /// Free-text state, no code list enforced.
        /// </summary>
        private string _xShipState;
        public string xShipState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xShipState = value;
                UpdatedProperties.Add(nameof(xShipState));
            }
        }


        /// <summary>
        /// A string, so leading zeros survive.
        /// </summary>
        private string _xShipZip;
        public string xShipZip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xShipZip = value;
                UpdatedProperties.Add(nameof(xShipZip));
            }
        }


        /// <summary>
        /// Stored unchanged.
        /// </summary>
        private string _xShipCountry;
        public string xShipCountry
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xShipCountry = value;
                UpdatedProperties.Add(nameof(xShipCountry));
            }
        }


        /// <summary>
        /// Stored as text.
        /// </summary>
        private string _xShipPhone;
        public string xShipPhone
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xShipPhone = value;
                UpdatedProperties.Add(nameof(xShipPhone));
            }
        }


        /// <summary>
        /// Separate from xShipPhone.
        /// </summary>
        private string _xShipMobile;
        public string xShipMobile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xShipMobile = value;
                UpdatedProperties.Add(nameof(xShipMobile));
            }
        }


        /// <summary>
        /// Don't use this. This field is ignored by the gateway.
        /// </summary>
        private string _xShipEmail;
        /// <summary>
        /// Like xEmail, the setter still stores the value and records the name.
        /// </summary>
        public string xShipEmail
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xShipEmail = value;
                UpdatedProperties.Add(nameof(xShipEmail));
            }
        }


        /// <summary>
        /// Status text is stored verbatim. xStatusReason is recorded separately.
        /// </summary>
        private string _xStatus;
        public string xStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xStatus = value;
                UpdatedProperties.Add(nameof(xStatus));
            }
        }


        /// <summary>
        /// Free-text reason, stored as given.
        /// </summary>
        private string _xDisputeReason;
        public string xDisputeReason
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xDisputeReason = value;
                UpdatedProperties.Add(nameof(xDisputeReason));
            }
        }


        /// <summary>
        /// Unlike xTax or xTip, this amount is a string. The caller controls its formatting, and no
        /// decimal conversion takes place.
        /// </summary>
        private string _xDisputeAmount;
        public string xDisputeAmount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xDisputeAmount = value;
                UpdatedProperties.Add(nameof(xDisputeAmount));
            }
        }


        /// <summary>
        /// Kept independent of xStatus, so either can be set without the other.
        /// </summary>
        private string _xStatusReason;
        public string xStatusReason
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xStatusReason = value;
                UpdatedProperties.Add(nameof(xStatusReason));
            }
        }


        /// <summary>
        /// A string rather than a bool, so values such as "1" or "true" are kept exactly as
        /// written.
        /// </summary>
        private string _xScoreOnly;
        public string xScoreOnly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xScoreOnly = value;
                UpdatedProperties.Add(nameof(xScoreOnly));
            }
        }


        /// <summary>
        /// Stored as text and recorded under xEngine.
        /// </summary>
        private string _xEngine;
        public string xEngine
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xEngine = value;
                UpdatedProperties.Add(nameof(xEngine));
            }
        }


        /// <summary>
        /// Separate from xUserName. Each records its own name.
        /// </summary>
        private string _xEngineUsername;
        public string xEngineUsername
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xEngineUsername = value;
                UpdatedProperties.Add(nameof(xEngineUsername));
            }
        }


        /// <summary>
        /// Batch text is stored as given.
        /// </summary>
        private string _xBatch;
        public string xBatch
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xBatch = value;
                UpdatedProperties.Add(nameof(xBatch));
            }
        }


        /// <summary>
        /// Stored verbatim, with no identifier format check.
        /// </summary>
        private string _xClearingFileID;
        public string xClearingFileID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xClearingFileID = value;
                UpdatedProperties.Add(nameof(xClearingFileID));
            }
        }


        /// <summary>
        /// Environment text, stored unchanged.
        /// </summary>
        private string _xCredentialEnvironment;
        public string xCredentialEnvironment
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCredentialEnvironment = value;
                UpdatedProperties.Add(nameof(xCredentialEnvironment));
            }
        }


        /// <summary>
        /// Not tied to xBillCountry or xShipCountry.
        /// </summary>
        private string _xMerchantCountry;
        public string xMerchantCountry
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xMerchantCountry = value;
                UpdatedProperties.Add(nameof(xMerchantCountry));
            }
        }


        /// <summary>
        /// File name text, with no path handling in this setter.
        /// </summary>
        private string _xAckFileName;
        public string xAckFileName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xAckFileName = value;
                UpdatedProperties.Add(nameof(xAckFileName));
            }
        }


        /// <summary>
        /// A string, so the caller decides the form of this flag.
        /// </summary>
        private string _xExistingCustomer;
        public string xExistingCustomer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xExistingCustomer = value;
                UpdatedProperties.Add(nameof(xExistingCustomer));
            }
        }


        /// <summary>
        /// Separate from xCustID and xCustNumber below. Each name is recorded only for the property
        /// actually set.
        /// </summary>
        private string _xCustomerID;
        public string xCustomerID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCustomerID = value;
                UpdatedProperties.Add(nameof(xCustomerID));
            }
        }


        /// <summary>
        /// Free text, stored unchanged.
        /// </summary>
        private string _xClerkName;
        public string xClerkName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xClerkName = value;
                UpdatedProperties.Add(nameof(xClerkName));
            }
        }


        /// <summary>
        /// Kept as a string, so it is not limited to int range and leading zeros survive.
        /// </summary>
        private string _xTranNum;
        public string xTranNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTranNum = value;
                UpdatedProperties.Add(nameof(xTranNum));
            }
        }


        /// <summary>
        /// Stored verbatim and unparsed.
        /// </summary>
        private string _xMICR;
        public string xMICR
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xMICR = value;
                UpdatedProperties.Add(nameof(xMICR));
            }
        }


        /// <summary>
        /// Kept as a string, so the leading zeros of a routing number are preserved.
        /// </summary>
        private string _xRouting;
        public string xRouting
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xRouting = value;
                UpdatedProperties.Add(nameof(xRouting));
            }
        }


        /// <summary>
        /// Account text is stored without masking or digit checks.
        /// </summary>
        private string _xAccount;
        public string xAccount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xAccount = value;
                UpdatedProperties.Add(nameof(xAccount));
            }
        }


        /// <summary>
        /// Free-text type. No enum restricts the allowed values.
        /// </summary>
        private string _xAccountType;
        public string xAccountType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xAccountType = value;
                UpdatedProperties.Add(nameof(xAccountType));
            }
        }


        /// <summary>
        /// An integer, so leading zeros in a check number cannot be kept. Assigning 0 still records
        /// the name.
        /// </summary>
        private int _xCheckNum;
        public int xCheckNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCheckNum = value;
                UpdatedProperties.Add(nameof(xCheckNum));
            }
        }


        /// <summary>
        /// Image data is held as a string, in whatever encoding the caller supplies.
        /// </summary>
        private string _xCheckImageFront;
        public string xCheckImageFront
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCheckImageFront = value;
                UpdatedProperties.Add(nameof(xCheckImageFront));
            }
        }


        /// <summary>
        /// Independent of xCheckImageFront. Either side can be sent alone.
        /// </summary>
        private string _xCheckImageBack;
        public string xCheckImageBack
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCheckImageBack = value;
                UpdatedProperties.Add(nameof(xCheckImageBack));
            }
        }


        /// <summary>
        /// Stored as given.
        /// </summary>
        private string _xVoucherApproval;
        public string xVoucherApproval
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xVoucherApproval = value;
                UpdatedProperties.Add(nameof(xVoucherApproval));
            }
        }


        /// <summary>
        /// Separate from xSerialNumber and xDeviceSerialNumber.
        /// </summary>
        private string _xVoucherSerial;
        public string xVoucherSerial
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xVoucherSerial = value;
                UpdatedProperties.Add(nameof(xVoucherSerial));
            }
        }


        /// <summary>
        /// A bool. Assigning false still records the name.
        /// </summary>
        private bool _xIgnoreInvoice;
        public bool xIgnoreInvoice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xIgnoreInvoice = value;
                UpdatedProperties.Add(nameof(xIgnoreInvoice));
            }
        }


        /// <summary>
        /// Stored and recorded separately from xPlatformName.
        /// </summary>
        private string _xPlatform;
        public string xPlatform
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xPlatform = value;
                UpdatedProperties.Add(nameof(xPlatform));
            }
        }


        /// <summary>
        /// Software Platform. Ex: BigCommerce, Magento, Prestashop, WordPress, etc.
        /// </summary>
        private string _xPlatformName;
        /// <summary>
        /// Stored as text and recorded as xPlatformName.
        /// </summary>
        public string xPlatformName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xPlatformName = value;
                UpdatedProperties.Add(nameof(xPlatformName));
            }
        }


        /// <summary>
        /// A bool flag, recorded even when false.
        /// </summary>
        private bool _xAllowDuplicate;
        public bool xAllowDuplicate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xAllowDuplicate = value;
                UpdatedProperties.Add(nameof(xAllowDuplicate));
            }
        }


        /// <summary>
        /// Independent of xAllowDuplicate. Each flag records its own name.
        /// </summary>
        private bool _xFoldDuplicate;
        public bool xFoldDuplicate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xFoldDuplicate = value;
                UpdatedProperties.Add(nameof(xFoldDuplicate));
            }
        }


        /// <summary>
        /// A string, unlike the bool xAllowNonAuthenticated nearby, so the exact text sent by the
        /// caller is kept.
        /// </summary>
        private string _xAllowPartialAuth;
        public string xAllowPartialAuth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xAllowPartialAuth = value;
                UpdatedProperties.Add(nameof(xAllowPartialAuth));
            }
        }


        /// <summary>
        /// Also a string flag. Any text is stored, including values that are neither yes nor no.
        /// </summary>
        private string _xAllowNegative;
        public string xAllowNegative
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xAllowNegative = value;
                UpdatedProperties.Add(nameof(xAllowNegative));
            }
        }

        /// <summary>
        /// A bool, stored and recorded even when false.
        /// </summary>
        private bool _xAllowNonAuthenticated;
        public bool xAllowNonAuthenticated
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xAllowNonAuthenticated = value;
                UpdatedProperties.Add(nameof(xAllowNonAuthenticated));
            }
        }


        /// <summary>
        /// A bool with the same record-on-assign behavior.
        /// </summary>
        private bool _xAllowDividedCapture;
        public bool xAllowDividedCapture
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xAllowDividedCapture = value;
                UpdatedProperties.Add(nameof(xAllowDividedCapture));
            }
        }

        /// <summary>
        /// This bool does not change xIP. The two values are stored and recorded separately.
        /// </summary>
        private bool _xUseClientIP;
        public bool xUseClientIP
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xUseClientIP = value;
                UpdatedProperties.Add(nameof(xUseClientIP));
            }
        }


        /// <summary>
        /// A bool. The last assignment wins, and each assignment adds the name again.
        /// </summary>
        private bool _xCreateCustomerProfile;
        public bool xCreateCustomerProfile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCreateCustomerProfile = value;
                UpdatedProperties.Add(nameof(xCreateCustomerProfile));
            }
        }


        /// <summary>
        /// Hash text is stored verbatim. Nothing in this class computes or checks it.
        /// </summary>
        private string _xHash;
        public string xHash
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xHash = value;
                UpdatedProperties.Add(nameof(xHash));
            }
        }


        /// <summary>
        /// Stored as given, the same as other string fields.
        /// </summary>
        private string _xSecurityPIN;
        public string xSecurityPIN
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xSecurityPIN = value;
                UpdatedProperties.Add(nameof(xSecurityPIN));
            }
        }


        /// <summary>
        /// Receipt markup is kept as a raw string, with no escaping applied.
        /// </summary>
        private string _xHTMLReceipt;
        public string xHTMLReceipt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xHTMLReceipt = value;
                UpdatedProperties.Add(nameof(xHTMLReceipt));
            }
        }


        /// <summary>
        /// Signature data is held as an unparsed string.
        /// </summary>
        private string _xSignature;

        public string xSignature
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xSignature = value;
                UpdatedProperties.Add(nameof(xSignature));
            }
        }


        /// <summary>
        /// Stored as given, separate from the individual xTag fields.
        /// </summary>
        private string _xResponseEMVData;
        public string xResponseEMVData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xResponseEMVData = value;
                UpdatedProperties.Add(nameof(xResponseEMVData));
            }
        }


        /// <summary>
        /// Free text, stored unchanged.
        /// </summary>
        private string _xOOSIdentifier;
        public string xOOSIdentifier
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xOOSIdentifier = value;
                UpdatedProperties.Add(nameof(xOOSIdentifier));
            }
        }


        /// <summary>
        /// Kept as a string rather than a number.
        /// </summary>
        private string _xOOSRefnum;
        public string xOOSRefnum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xOOSRefnum = value;
                UpdatedProperties.Add(nameof(xOOSRefnum));
            }
        }

        /// <summary>
        /// Free text. No enum restricts the entry method values.
        /// </summary>
        private string _xEntryMethod;

        public string xEntryMethod
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xEntryMethod = value;
                UpdatedProperties.Add(nameof(xEntryMethod));
            }
        }
        /// <summary>
        /// Stored as given.
        /// </summary>
        private string _xCVMResult;

        public string xCVMResult
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCVMResult = value;
                UpdatedProperties.Add(nameof(xCVMResult));
            }
        }
        /// <summary>
        /// Backing bool for xUnattended. An assignment is recorded even when the value is false.
        /// </summary>
        private bool _xUnattended;

        /// <summary>
        /// Use Payconex.xV2IgnoreInvoice for a similar result.
        /// </summary>
        public bool xUnattended
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xUnattended = value;
                UpdatedProperties.Add(nameof(xUnattended));
            }
        }

        /// <summary>
        /// Stored as text, separate from xCardType.
        /// </summary>
        private string _xCardBrandID;

        public string xCardBrandID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCardBrandID = value;
                UpdatedProperties.Add(nameof(xCardBrandID));
            }
        }

        /// <summary>
        /// The currency code is kept as a string with no list check.
        /// </summary>
        private string _xCurrency;

        public string xCurrency
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCurrency = value;
                UpdatedProperties.Add(nameof(xCurrency));
            }
        }

        /// <summary>
        /// When using DCC, set this to the amount that was
        /// converted to the local Currency.
        /// </summary>
        private string _xConvertedAmount;
        /// <summary>
        /// A string, unlike the decimal amounts, so formatting is up to the caller.
        /// </summary>
        public string xConvertedAmount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xConvertedAmount = value;
                UpdatedProperties.Add(nameof(xConvertedAmount));
            }
        }


        /// <summary>
        /// A string flag. Any text is stored as is.
        /// </summary>
        private string _xIgnoreLevel2;
        public string xIgnoreLevel2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xIgnoreLevel2 = value;
                UpdatedProperties.Add(nameof(xIgnoreLevel2));
            }
        }

        /// <summary>
        /// Disable the validation of Level 3 fields included.
        /// </summary>
        private string _xIgnoreLevel3;
        /// <summary>
        /// Same string pattern as xIgnoreLevel2, recorded under its own name.
        /// </summary>
        public string xIgnoreLevel3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xIgnoreLevel3 = value;
                UpdatedProperties.Add(nameof(xIgnoreLevel3));
            }
        }

        /// <summary>
        /// Setting this to 1 or Y will reject a tran with additional rights is the Street and/or Zip do not exactly match the cards on file.
        /// All other values will not reject of the values do not match exactly. All values will return the status of these fields for futher review.
        /// </summary>
        private string _xIgnoreAVS;
        /// <summary>
        /// The setter only stores and records. The matching behavior described above is not applied
        /// in this class.
        /// </summary>
        public string xIgnoreAVS
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xIgnoreAVS = value;
                UpdatedProperties.Add(nameof(xIgnoreAVS));
            }
        }

        /// <summary>
        /// Separate from xCustomerID and xCustNumber.
        /// </summary>
        private string _xCustID;
        public string xCustID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCustID = value;
                // Records the literal "xCustID" instead of nameof. The text matches the property
                // name, but renaming the property would not update this string on its own.
                UpdatedProperties.Add("xCustID");
            }
        }

        /// <summary>
        /// This field is used to short-cut the creation of a Transaction
        /// record for upa_tran-related commands.
        /// </summary>
        private string _xCustNumber;
        /// <summary>
        /// Recorded under xCustNumber, separate from xCustID.
        /// </summary>
        public string xCustNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCustNumber = value;
                UpdatedProperties.Add(nameof(xCustNumber));
            }
        }


        /// <summary>
        /// Stored as text.
        /// </summary>
        private string _xScheduleID;
        public string xScheduleID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xScheduleID = value;
                UpdatedProperties.Add(nameof(xScheduleID));
            }
        }


        /// <summary>
        /// Stored as text, separate from xToken.
        /// </summary>
        private string _xPaymentMethodID;
        public string xPaymentMethodID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xPaymentMethodID = value;
                UpdatedProperties.Add(nameof(xPaymentMethodID));
            }
        }

        /// <summary>
        /// Calculated fee (to be kept by reseller)
        /// </summary>
        private decimal _xServiceFee;
        /// <summary>
        /// A decimal fee, stored without rounding or range checks.
        /// </summary>
        public decimal xServiceFee
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xServiceFee = value;
                UpdatedProperties.Add(nameof(xServiceFee));
            }
        }

        /// <summary>
        /// Deprecated (see xServiceFee). Fee to move to Feex merchant.
        /// </summary>
        private decimal _xSplitFee;
        /// <summary>
        /// A decimal, stored and recorded like xServiceFee, with nothing linking the two values.
        /// </summary>
        public decimal xSplitFee
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xSplitFee = value;
                UpdatedProperties.Add(nameof(xSplitFee));
            }
        }

        /// <summary>
        /// Merchant key to send split fee to
        /// </summary>
        private string _xFeexKey;
        /// <summary>
        /// A merchant key kept as plain text.
        /// </summary>
        public string xFeexKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xFeexKey = value;
                UpdatedProperties.Add(nameof(xFeexKey));
            }
        }

        /// <summary>
        /// Fee the Feex partner charged
        /// </summary>
        private decimal _xFee;
        /// <summary>
        /// A decimal, stored as given. No sum is computed from the fee fields.
        /// </summary>
        public decimal xFee
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xFee = value;
                UpdatedProperties.Add(nameof(xFee));
            }
        }

        /// <summary>
        /// Deprecated
        /// </summary>
        private decimal _xReverseSplitFee;
        /// <summary>
        /// A decimal, stored and recorded when assigned.
        /// </summary>
        public decimal xReverseSplitFee
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xReverseSplitFee = value;
                UpdatedProperties.Add(nameof(xReverseSplitFee));
            }
        }

        /// <summary>
        /// Allow this transaction to be returned by upa_tran_update so it
        /// can be transferred by your feex implementation (e.g. xFeex)
        /// </summary>
        private bool _xIsXferedOut;
        /// <summary>
        /// A bool, recorded even when set to false.
        /// </summary>
        public bool xIsXferedOut
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xIsXferedOut = value;
                UpdatedProperties.Add(nameof(xIsXferedOut));
            }
        }

        /// <summary>
        /// If a feex (e.g.xFeex) implementation transferred this transaction to
        /// another merchant, they should populate this field with the merchant
        /// key so the gateway won't also capture it. The feex implementation
        /// should also update this field after the transfer has succeeded.
        /// </summary>
        private string _xTransferMerchantId;
        /// <summary>
        /// A string, stored as given.
        /// </summary>
        public string xTransferMerchantId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTransferMerchantId = value;
                UpdatedProperties.Add(nameof(xTransferMerchantId));
            }
        }

        /// <summary>
        /// Whatever value is passed, null included, is stored, and the name xSplitInstruction is
        /// recorded.
        /// </summary>
        private SplitInstructionList _xSplitInstruction;
        public SplitInstructionList xSplitInstruction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xSplitInstruction = value;
                UpdatedProperties.Add(nameof(xSplitInstruction));
            }
        }


        /// <summary>
        /// The URL to expect a checkout result. Use this to override the setting in the API portal.
        /// </summary>
        private string _xRedirectURL;
        /// <summary>
        /// URL text is stored unparsed.
        /// </summary>
        public string xRedirectURL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xRedirectURL = value;
                UpdatedProperties.Add(nameof(xRedirectURL));
            }
        }

        /// <summary>
        /// If, while processing with the hosted checkout, the Request contains an error result,
        /// the href will contain this redirect.
        /// </summary>
        private string _xRedirectErrorURL;
        /// <summary>
        /// Stored separately from xRedirectURL.
        /// </summary>
        public string xRedirectErrorURL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xRedirectErrorURL = value;
                UpdatedProperties.Add(nameof(xRedirectErrorURL));
            }
        }

        /// <summary>
        /// When this transaction is part of a Sale or Force, specify the full reference number
        /// for the actual transaction in this element.
        ///
        /// When this transaction is part of an Adjust, CreditAdjust, Void, or Return, specify the full reference number
        /// for the transaction to edit.
        /// </summary>
        private string _xRefnumCurrent;
        /// <summary>
        /// Kept as a string, so no integer width limits the reference number. xSupports64BitRefnum
        /// is a separate flag.
        /// </summary>
        public string xRefnumCurrent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xRefnumCurrent = value;
                UpdatedProperties.Add(nameof(xRefnumCurrent));
            }
        }

        /// <summary>
        /// Is Transaction a parent of integrated-edited payment transaction. This property is set by the gateway.
        /// </summary>
        private bool _xHasRelatedTransfers;
        /// <summary>
        /// Even though the doc says the gateway sets it, this setter stores and records any value a
        /// caller assigns.
        /// </summary>
        public bool xHasRelatedTransfers
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xHasRelatedTransfers = value;
                UpdatedProperties.Add(nameof(xHasRelatedTransfers));
            }
        }

        /// <summary>
        /// The 1-based index of the current installment
        /// </summary>
        private string _xInstallment;
        /// <summary>
        /// A string, so the setter does not enforce the 1-based rule described above.
        /// </summary>
        public string xInstallment
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xInstallment = value;
                UpdatedProperties.Add(nameof(xInstallment));
            }
        }

        /// <summary>
        /// The total number of installments in a set
        /// </summary>
        private string _xInstallments;
        /// <summary>
        /// A string. Nothing here compares it with xInstallment.
        /// </summary>
        public string xInstallments
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xInstallments = value;
                UpdatedProperties.Add(nameof(xInstallments));
            }
        }

        /// <summary>
        /// The twenty custom slots, xCustom01 through xCustom20, each record their own zero-padded
        /// name, for example xCustom05 rather than xCustom5.
        /// </summary>
        private string _xCustom01;
        public string xCustom01
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCustom01 = value;
                UpdatedProperties.Add(nameof(xCustom01));
            }
        }


        /// <summary>
        /// Same pattern as xCustom01.
        /// </summary>
        private string _xCustom02;
        public string xCustom02
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCustom02 = value;
                UpdatedProperties.Add(nameof(xCustom02));
            }
        }


        private string _xCustom03;
        public string xCustom03
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCustom03 = value;
                UpdatedProperties.Add(nameof(xCustom03));
            }
        }


        private string _xCustom04;
        public string xCustom04
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCustom04 = value;
                UpdatedProperties.Add(nameof(xCustom04));
            }
        }


        private string _xCustom05;
        public string xCustom05
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCustom05 = value;
                UpdatedProperties.Add(nameof(xCustom05));
            }
        }


        /// <summary>
        /// Independent slot. Setting it does not shift or fill the others.
        /// </summary>
        private string _xCustom06;
        public string xCustom06
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCustom06 = value;
                UpdatedProperties.Add(nameof(xCustom06));
            }
        }


        private string _xCustom07;
        public string xCustom07
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCustom07 = value;
                UpdatedProperties.Add(nameof(xCustom07));
            }
        }


        private string _xCustom08;
        public string xCustom08
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCustom08 = value;
                UpdatedProperties.Add(nameof(xCustom08));
            }
        }


        private string _xCustom09;
        public string xCustom09
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCustom09 = value;
                UpdatedProperties.Add(nameof(xCustom09));
            }
        }


        private string _xCustom10;
        public string xCustom10
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCustom10 = value;
                UpdatedProperties.Add(nameof(xCustom10));
            }
        }


        /// <summary>
        /// Same store-then-record pattern as the other custom slots.
        /// </summary>
        private string _xCustom11;
        public string xCustom11
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCustom11 = value;
                UpdatedProperties.Add(nameof(xCustom11));
            }
        }


        private string _xCustom12;
        public string xCustom12
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCustom12 = value;
                UpdatedProperties.Add(nameof(xCustom12));
            }
        }


        private string _xCustom13;
        public string xCustom13
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCustom13 = value;
                UpdatedProperties.Add(nameof(xCustom13));
            }
        }


        private string _xCustom14;
        public string xCustom14
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCustom14 = value;
                UpdatedProperties.Add(nameof(xCustom14));
            }
        }


        private string _xCustom15;
        public string xCustom15
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCustom15 = value;
                UpdatedProperties.Add(nameof(xCustom15));
            }
        }


        private string _xCustom16;
        public string xCustom16
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCustom16 = value;
                UpdatedProperties.Add(nameof(xCustom16));
            }
        }


        private string _xCustom17;
        public string xCustom17
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCustom17 = value;
                UpdatedProperties.Add(nameof(xCustom17));
            }
        }


        private string _xCustom18;
        public string xCustom18
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCustom18 = value;
                UpdatedProperties.Add(nameof(xCustom18));
            }
        }


        private string _xCustom19;
        public string xCustom19
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCustom19 = value;
                UpdatedProperties.Add(nameof(xCustom19));
            }
        }


        /// <summary>
        /// The last custom slot, recorded as xCustom20.
        /// </summary>
        private string _xCustom20;
        public string xCustom20
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCustom20 = value;
                UpdatedProperties.Add(nameof(xCustom20));
            }
        }


        /// <summary>
        /// Free text. No enum restricts the value.
        /// </summary>
        private string _xPaymentType;
        public string xPaymentType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xPaymentType = value;
                UpdatedProperties.Add(nameof(xPaymentType));
            }
        }


        /// <summary>
        /// Separate from xCardBrandID.
        /// </summary>
        private string _xCardType;
        public string xCardType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCardType = value;
                UpdatedProperties.Add(nameof(xCardType));
            }
        }


        /// <summary>
        /// Stored as text.
        /// </summary>
        private string _xStore;
        public string xStore
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xStore = value;
                UpdatedProperties.Add(nameof(xStore));
            }
        }


        /// <summary>
        /// Whole seconds as an int. Zero and negative values are stored without a check.
        /// </summary>
        private int _xTimeoutSeconds;
        public int xTimeoutSeconds
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTimeoutSeconds = value;
                UpdatedProperties.Add(nameof(xTimeoutSeconds));
            }
        }


        /// <summary>
        /// A bool that defaults to false. Assigning it, even to false, records the name.
        /// </summary>
        private bool _xSupports64BitRefnum;

        /// <summary>
        /// Switch to use long versus int for xRefnumCurrent.
        ///
        /// You will not be able to use this with the downloadable versions of the gateways.
        /// </summary>
        public bool xSupports64BitRefnum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xSupports64BitRefnum = value;
                UpdatedProperties.Add(nameof(xSupports64BitRefnum));
            }
        }


        /// <summary>
        /// A bool, recorded even when false.
        /// </summary>
        private bool _xEnrollInAccountUpdater;
        public bool xEnrollInAccountUpdater
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xEnrollInAccountUpdater = value;
                UpdatedProperties.Add(nameof(xEnrollInAccountUpdater));
            }
        }

        /// <summary>
        /// Stored as text, with the same pattern as the other auto-rental strings.
        /// </summary>
        private string _xAutoRentalPickupDBA;
        public string xAutoRentalPickupDBA
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xAutoRentalPickupDBA = value;
                UpdatedProperties.Add(nameof(xAutoRentalPickupDBA));
            }
        }

        /// <summary>
        /// The city where the vehicle was/will be  picked up
        /// </summary>
        private string _xAutoRentalPickupCity;
        /// <summary>
        /// Stored as given.
        /// </summary>
        public string xAutoRentalPickupCity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xAutoRentalPickupCity = value;
                UpdatedProperties.Add(nameof(xAutoRentalPickupCity));
            }
        }

        /// <summary>
        /// The state where the vehicle was/will be picked up.
        /// </summary>
        private string _xAutoRentalPickupState;
        public string xAutoRentalPickupState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xAutoRentalPickupState = value;
                UpdatedProperties.Add(nameof(xAutoRentalPickupState));
            }
        }

        /// <summary>
        /// The country where the vehicle was/will be picked up
        /// </summary>
        private string _xAutoRentalPickupCountry;
        public string xAutoRentalPickupCountry
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xAutoRentalPickupCountry = value;
                UpdatedProperties.Add(nameof(xAutoRentalPickupCountry));
            }
        }

        /// <summary>
        /// Separate from xAutoRentalPickupDBA.
        /// </summary>
        private string _xAutoRentalReturnDBA;
        public string xAutoRentalReturnDBA
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xAutoRentalReturnDBA = value;
                UpdatedProperties.Add(nameof(xAutoRentalReturnDBA));
            }
        }

        /// <summary>
        /// Where the vehicle is to be returned.
        /// </summary>
        private string _xAutoRentalReturnCity;
        public string xAutoRentalReturnCity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xAutoRentalReturnCity = value;
                UpdatedProperties.Add(nameof(xAutoRentalReturnCity));
            }
        }

        /// <summary>
        /// The state where the vehicle is to be returned.
        /// </summary>
        private string _xAutoRentalReturnState;
        public string xAutoRentalReturnState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xAutoRentalReturnState = value;
                UpdatedProperties.Add(nameof(xAutoRentalReturnState));
            }
        }

        /// <summary>
        /// The country where the vehicle is to be returned.
        /// </summary>
        private string _xAutoRentalReturnCountry;
        public string xAutoRentalReturnCountry
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xAutoRentalReturnCountry = value;
                UpdatedProperties.Add(nameof(xAutoRentalReturnCountry));
            }
        }

        /// <summary>
        /// The type of vehicle to be rented. Basically the size of the vehicle
        /// </summary>
        private string _xAutoRentalVehicleClass;
        /// <summary>
        /// Free text, no code list enforced.
        /// </summary>
        public string xAutoRentalVehicleClass
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xAutoRentalVehicleClass = value;
                UpdatedProperties.Add(nameof(xAutoRentalVehicleClass));
            }
        }

        /// <summary>
        /// How far the vehicle will be driven. It is an numeric that is converted to a string.
        /// </summary>
        private string _xAutoRentalDistance;
        /// <summary>
        /// A string, so the setter does not check that the value is numeric.
        /// </summary>
        public string xAutoRentalDistance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xAutoRentalDistance = value;
                UpdatedProperties.Add(nameof(xAutoRentalDistance));
            }
        }
        /// <summary>
        /// The cost per day of renting the vehicle
        /// </summary>
        private decimal _xAutoRentalDailyRate;
        /// <summary>
        /// A decimal, stored without rounding.
        /// </summary>
        public decimal xAutoRentalDailyRate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xAutoRentalDailyRate = value;
                UpdatedProperties.Add(nameof(xAutoRentalDailyRate));
            }
        }

        /// <summary>
        /// Indicate that you are charging for a no-show
        /// </summary>
        private bool _xAutoRentalNoShow;
        /// <summary>
        /// A bool, recorded even when false.
        /// </summary>
        public bool xAutoRentalNoShow
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xAutoRentalNoShow = value;
                UpdatedProperties.Add(nameof(xAutoRentalNoShow));
            }
        }

        /// <summary>
        /// The date the person picks up the rental.
        /// </summary>
        private string _xRentalDate;
        /// <summary>
        /// Obsolete without the error flag, so callers compile with a warning. The setter still
        /// stores the value and records xRentalDate.
        /// </summary>
        [Obsolete("Use xAutoRentalPickupDate")]
        public string xRentalDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xRentalDate = value;
                UpdatedProperties.Add(nameof(xRentalDate));
            }
        }

        /// <summary>
        /// The time the person picks up the rental.
        /// </summary>
        private string _xRentalTime;
        /// <summary>
        /// The same warning-only Obsolete. The setter behaves like any other string field.
        /// </summary>
        [Obsolete("Use xAutoRentalPickupTime")]
        public string xRentalTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xRentalTime = value;
                UpdatedProperties.Add(nameof(xRentalTime));
            }
        }
        /// <summary>
        /// The date the vehicle is to be returned.
        /// </summary>
        private string _xReturnDate;
        /// <summary>
        /// Warning-only Obsolete. Setting it does not set xEndDate.
        /// </summary>
        [Obsolete("Use xAutoRentalReturnDate")]
        public string xReturnDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xReturnDate = value;
                UpdatedProperties.Add(nameof(xReturnDate));
            }
        }

        /// <summary>
        /// The name of the renter
        /// </summary>
        private string _xRenterName;
        /// <summary>
        /// Warning-only Obsolete. Assigning it does not split the name into xBillFirstName and
        /// xBillLastName.
        /// </summary>
        [Obsolete("Use xBillFirst + xBillLast or xName")]
        public string xRenterName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xRenterName = value;
                UpdatedProperties.Add(nameof(xRenterName));
            }
        }

        /// <summary>
        /// The agreement between the renter and the rental company.
        /// </summary>
        private string _xRentalAgreeNum;
        /// <summary>
        /// Warning-only Obsolete. The value is not copied into xInvoice.
        /// </summary>
        [Obsolete("Use xInvoice")]
        public string xRentalAgreeNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xRentalAgreeNum = value;
                UpdatedProperties.Add(nameof(xRentalAgreeNum));
            }
        }
        /// <summary>
        /// The date that guest arrived or will arrive for their stay.
        /// </summary>
        private string _xHotelCheckInDate;
        /// <summary>
        /// Filled either directly or by xHotelCheckinDate_Set. A direct string is stored unchanged.
        /// </summary>
        public string xHotelCheckInDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xHotelCheckInDate = value;
                UpdatedProperties.Add(nameof(xHotelCheckInDate));
            }
        }

        /// <summary>
        /// The date the guest left or will leave the hotel.
        /// </summary>
        private string _xHotelCheckOutDate;
        /// <summary>
        /// Filled either directly or by xHotelCheckoutDate_Set.
        /// </summary>
        public string xHotelCheckOutDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xHotelCheckOutDate = value;
                UpdatedProperties.Add(nameof(xHotelCheckOutDate));
            }
        }

        /// <summary>
        /// How the guest is to be charges. This can be used to charge for every day of their stay, or charge a single room fee.
        /// </summary>
        private string _xHotelChargeType;
        /// <summary>
        /// Free text. The setter does not restrict which charge types are allowed.
        /// </summary>
        public string xHotelChargeType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xHotelChargeType = value;
                UpdatedProperties.Add(nameof(xHotelChargeType));
            }
        }

        /// <summary>
        /// The cost of a room per night
        /// </summary>
        private decimal _xHotelRoomRate;
        /// <summary>
        /// A decimal, stored without a range check.
        /// </summary>
        public decimal xHotelRoomRate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xHotelRoomRate = value;
                UpdatedProperties.Add(nameof(xHotelRoomRate));
            }
        }

        /// <summary>
        /// Indicate that you are are charging for a no-show
        /// </summary>
        private bool _xHotelNoShow;
        /// <summary>
        /// A bool, recorded even when false.
        /// </summary>
        public bool xHotelNoShow
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xHotelNoShow = value;
                UpdatedProperties.Add(nameof(xHotelNoShow));
            }
        }

        /// <summary>
        /// The amount of bev service for the stay
        /// </summary>
        private decimal _xBeverageAmount;
        /// <summary>
        /// A decimal, stored as given.
        /// </summary>
        public decimal xBeverageAmount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xBeverageAmount = value;
                UpdatedProperties.Add(nameof(xBeverageAmount));
            }
        }

        /// <summary>
        /// A bool with the same record-on-assign rule.
        /// </summary>
        private bool _xCardOnFile;
        public bool xCardOnFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCardOnFile = value;
                UpdatedProperties.Add(nameof(xCardOnFile));
            }
        }
        /// <summary>
        /// Stored as text.
        /// </summary>
        private string _xDepositId;

        public string xDepositId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xDepositId = value;
                UpdatedProperties.Add(nameof(xDepositId));
            }
        }
        
        /// <summary>
        /// This property has no field of its own. It converts the enum to text and stores it where
        /// xCommand keeps its value, and the entry is recorded as xCommand, never as xCommandType.
        /// </summary>
        public EnumCommandType xCommandType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // EnumGetSetDictionary.EnumCommandTypeToString turns the enum into the stored
                // string. Writing the field directly and then going through the xCommand setter
                // leaves the same text in _xCommand.
                _xCommand = EnumGetSetDictionary.EnumCommandTypeToString(value);
                xCommand = EnumGetSetDictionary.EnumCommandTypeToString(value);
                // After this line, UpdatedProperties has received xCommand from this setter and
                // also from the xCommand setter called just above.
                UpdatedProperties.Add(nameof(xCommand));
            }
        }

        /// <summary>
        /// The xTag properties carry EMV tag data as strings named after the tag identifier. Each
        /// one is stored and recorded like the fields above, with no length or hex check.
        /// </summary>
        private string _xTag4F;

        public string xTag4F
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag4F = value;
                UpdatedProperties.Add(nameof(xTag4F));
            }
        }
        private string _xTag82;

        public string xTag82
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag82 = value;
                UpdatedProperties.Add(nameof(xTag82));
            }
        }
        private string _xTag8A;

        public string xTag8A
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag8A = value;
                UpdatedProperties.Add(nameof(xTag8A));
            }
        }
        private string _xTag95;

        public string xTag95
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag95 = value;
                UpdatedProperties.Add(nameof(xTag95));
            }
        }
        private string _xTag9A;

        public string xTag9A
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9A = value;
                UpdatedProperties.Add(nameof(xTag9A));
            }
        }
        private string _xTag9C;

        /// <summary>
        /// Transaction Type per ISO 8583.
        /// </summary>
        public string xTag9C
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9C = value;
                UpdatedProperties.Add(nameof(xTag9C));
            }
        }
        /// <summary>
        /// Same tag pattern: any string, null included, is stored and recorded.
        /// </summary>
        private string _xTag5F24;

        public string xTag5F24
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag5F24 = value;
                UpdatedProperties.Add(nameof(xTag5F24));
            }
        }
        private string _xTag5F2A;

        public string xTag5F2A
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag5F2A = value;
                UpdatedProperties.Add(nameof(xTag5F2A));
            }
        }
        private string _xTag5F34;

        public string xTag5F34
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag5F34 = value;
                UpdatedProperties.Add(nameof(xTag5F34));
            }
        }
        /// <summary>
        /// Held as text, so no numeric conversion is applied to the tag value.
        /// </summary>
        private string _xTag9F02;

        public string xTag9F02
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F02 = value;
                UpdatedProperties.Add(nameof(xTag9F02));
            }
        }
        private string _xTag9F03;

        public string xTag9F03
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F03 = value;
                UpdatedProperties.Add(nameof(xTag9F03));
            }
        }
        private string _xTag9F09;

        public string xTag9F09
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F09 = value;
                UpdatedProperties.Add(nameof(xTag9F09));
            }
        }
        private string _xTag9F1A;

        public string xTag9F1A
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F1A = value;
                UpdatedProperties.Add(nameof(xTag9F1A));
            }
        }
        private string _xTag9F1E;

        public string xTag9F1E
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F1E = value;
                UpdatedProperties.Add(nameof(xTag9F1E));
            }
        }
        /// <summary>
        /// Each tag field records only its own name. Setting one tag never records another.
        /// </summary>
        private string _xTag9F26;

        public string xTag9F26
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F26 = value;
                UpdatedProperties.Add(nameof(xTag9F26));
            }
        }
        private string _xTag9F27;

        public string xTag9F27
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F27 = value;
                UpdatedProperties.Add(nameof(xTag9F27));
            }
        }
        private string _xTag9F33;

        public string xTag9F33
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F33 = value;
                UpdatedProperties.Add(nameof(xTag9F33));
            }
        }
        private string _xTag9F34;

        public string xTag9F34
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F34 = value;
                UpdatedProperties.Add(nameof(xTag9F34));
            }
        }
        private string _xTag9F35;

        public string xTag9F35
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F35 = value;
                UpdatedProperties.Add(nameof(xTag9F35));
            }
        }
        private string _xTag9F36;

        public string xTag9F36
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F36 = value;
                UpdatedProperties.Add(nameof(xTag9F36));
            }
        }
        private string _xTag9F37;

        public string xTag9F37
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F37 = value;
                UpdatedProperties.Add(nameof(xTag9F37));
            }
        }
        private string _xTag9F39;

        public string xTag9F39
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F39 = value;
                UpdatedProperties.Add(nameof(xTag9F39));
            }
        }
        private string _xTag9F41;

        public string xTag9F41
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F41 = value;
                UpdatedProperties.Add(nameof(xTag9F41));
            }
        }
        private string _xTag9F42;

        public string xTag9F42
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F42 = value;
                UpdatedProperties.Add(nameof(xTag9F42));
            }
        }
        private string _xTag9F53;

        public string xTag9F53
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F53 = value;
                UpdatedProperties.Add(nameof(xTag9F53));
            }
        }
        /// <summary>
        /// Same store-then-record pattern as the other tag properties.
        /// </summary>
        private string _xTag84;

        public string xTag84
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag84 = value;
                UpdatedProperties.Add(nameof(xTag84));
            }
        }
        private string _xTag9F10;

        public string xTag9F10
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F10 = value;
                UpdatedProperties.Add(nameof(xTag9F10));
            }
        }
        private string _xTag9F6E;

        public string xTag9F6E
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F6E = value;
                UpdatedProperties.Add(nameof(xTag9F6E));
            }
        }
        private string _xTag9F66;

        public string xTag9F66
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F66 = value;
                UpdatedProperties.Add(nameof(xTag9F66));
            }
        }
        private string _xTag50;

        public string xTag50
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag50 = value;
                UpdatedProperties.Add(nameof(xTag50));
            }
        }
        private string _xTag9F12;

        public string xTag9F12
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F12 = value;
                UpdatedProperties.Add(nameof(xTag9F12));
            }
        }
        private string _xTag9F40;

        public string xTag9F40
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F40 = value;
                UpdatedProperties.Add(nameof(xTag9F40));
            }
        }
        private string _xTag9F07;

        public string xTag9F07
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F07 = value;
                UpdatedProperties.Add(nameof(xTag9F07));
            }
        }
        private string _xTag9F0D;

        public string xTag9F0D
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F0D = value;
                UpdatedProperties.Add(nameof(xTag9F0D));
            }
        }
        private string _xTag9F0E;

        public string xTag9F0E
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F0E = value;
                UpdatedProperties.Add(nameof(xTag9F0E));
            }
        }
        private string _xTag9F0F;

        public string xTag9F0F
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F0F = value;
                UpdatedProperties.Add(nameof(xTag9F0F));
            }
        }
        private string _xTag9F11;

        public string xTag9F11
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F11 = value;
                UpdatedProperties.Add(nameof(xTag9F11));
            }
        }
        /// <summary>
        /// Stored verbatim, independent of xCardNum.
        /// </summary>
        private string _xTag5A;

        public string xTag5A
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag5A = value;
                UpdatedProperties.Add(nameof(xTag5A));
            }
        }
        private string _xTag9F21;

        public string xTag9F21
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F21 = value;
                UpdatedProperties.Add(nameof(xTag9F21));
            }
        }
        private string _xTag9B;

        public string xTag9B
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9B = value;
                UpdatedProperties.Add(nameof(xTag9B));
            }
        }
        private string _xTag5F30;

        public string xTag5F30
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag5F30 = value;
                UpdatedProperties.Add(nameof(xTag5F30));
            }
        }
        private string _xTag5F20;


        public string xTag5F20
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag5F20 = value;
                UpdatedProperties.Add(nameof(xTag5F20));
            }
        }
        /// <summary>
        /// Stored verbatim, independent of xMagstripe.
        /// </summary>
        private string _xTag57;

        public string xTag57
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag57 = value;
                UpdatedProperties.Add(nameof(xTag57));
            }
        }
        private string _xTag5F28;

        public string xTag5F28
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag5F28 = value;
                UpdatedProperties.Add(nameof(xTag5F28));
            }
        }
        private string _xTag5F56;

        public string xTag5F56
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag5F56 = value;
                UpdatedProperties.Add(nameof(xTag5F56));
            }
        }
        private string _xTag5F25;
        
        public string xTag5F25
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag5F25 = value;
                UpdatedProperties.Add(nameof(xTag5F25));
            }
        }
        private string _xTag5F2D;
        
        public string xTag5F2D
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag5F2D = value;
                UpdatedProperties.Add(nameof(xTag5F2D));
            }
        }
        /// <summary>
        /// The longer identifier is used in the name as written, and the recorded entry is
        /// xTag9FA005.
        /// </summary>
        private string _xTag9FA005;
        
        public string xTag9FA005
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9FA005 = value;
                UpdatedProperties.Add(nameof(xTag9FA005));
            }
        }

        /// <summary>
        /// Separate from xDeviceSerialNumber. Each is stored and recorded on its own.
        /// </summary>
        private string _xSerialNumber;
        
        public string xSerialNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xSerialNumber = value;
                UpdatedProperties.Add(nameof(xSerialNumber));
            }
        }
        
        /// <summary>
        /// Free text, stored unchanged.
        /// </summary>
        private string _xDeviceName;
        public string xDeviceName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xDeviceName = value;
                UpdatedProperties.Add(nameof(xDeviceName));
            }
        }


        /// <summary>
        /// Opaque text, stored as given.
        /// </summary>
        private string _xEncryptedSwipe;
        public string xEncryptedSwipe
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xEncryptedSwipe = value;
                UpdatedProperties.Add(nameof(xEncryptedSwipe));
            }
        }


        /// <summary>
        /// Stored as a raw string with no parsing.
        /// </summary>
        private string _xDeviceResponse;
        public string xDeviceResponse
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xDeviceResponse = value;
                UpdatedProperties.Add(nameof(xDeviceResponse));
            }
        }


        /// <summary>
        /// Free text. Separate from xDeviceTypeIndicator.
        /// </summary>
        private string _xDeviceType;
        public string xDeviceType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xDeviceType = value;
                UpdatedProperties.Add(nameof(xDeviceType));
            }
        }

        
        /// <summary>
        /// The tag block continues here, with the same behavior as the earlier xTag fields.
        /// </summary>
        private string _xTag9F06;
        public string xTag9F06
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F06 = value;
                UpdatedProperties.Add(nameof(xTag9F06));
            }
        }
        private string _xTag99;

        public string xTag99
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag99 = value;
                UpdatedProperties.Add(nameof(xTag99));
            }
        }


        private string _xTag9F14;
        public string xTag9F14
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F14 = value;
                UpdatedProperties.Add(nameof(xTag9F14));
            }
        }


        private string _xTag9F1B;
        public string xTag9F1B
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F1B = value;
                UpdatedProperties.Add(nameof(xTag9F1B));
            }
        }


        private string _xTag9F5D;
        public string xTag9F5D
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F5D = value;
                UpdatedProperties.Add(nameof(xTag9F5D));
            }
        }


        private string _xTag9F71;
        public string xTag9F71
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F71 = value;
                UpdatedProperties.Add(nameof(xTag9F71));
            }
        }


        private string _xTag9F7C;
        public string xTag9F7C
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F7C = value;
                UpdatedProperties.Add(nameof(xTag9F7C));
            }
        }


        /// <summary>
        /// Tag names may begin with letters. The setter treats them the same as the numeric ones.
        /// </summary>
        private string _xTagFF1D;
        public string xTagFF1D
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTagFF1D = value;
                UpdatedProperties.Add(nameof(xTagFF1D));
            }
        }


        private string _xTagFF1F;
        public string xTagFF1F
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTagFF1F = value;
                UpdatedProperties.Add(nameof(xTagFF1F));
            }
        }


        /// <summary>
        /// Same tag pattern, recorded under xTagDFEE25.
        /// </summary>
        private string _xTagDFEE25;
        public string xTagDFEE25
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTagDFEE25 = value;
                UpdatedProperties.Add(nameof(xTagDFEE25));
            }
        }


        private string _xTagDFEE26;
        public string xTagDFEE26
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTagDFEE26 = value;
                UpdatedProperties.Add(nameof(xTagDFEE26));
            }
        }


        private string _xTagDFEE12;
        public string xTagDFEE12
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTagDFEE12 = value;
                UpdatedProperties.Add(nameof(xTagDFEE12));
            }
        }


        private string _xTagDFEF5D;
        public string xTagDFEF5D
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTagDFEF5D = value;
                UpdatedProperties.Add(nameof(xTagDFEF5D));
            }
        }


        private string _xTagDFEF5B;
        public string xTagDFEF5B
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTagDFEF5B = value;
                UpdatedProperties.Add(nameof(xTagDFEF5B));
            }
        }

        private string _xTagDFEE51;
        public string xTagDFEE51
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTagDFEE51 = value;
                UpdatedProperties.Add(nameof(xTagDFEE51));
            }
        }


        private string _xTagDFEE52;
        public string xTagDFEE52
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTagDFEE52 = value;
                UpdatedProperties.Add(nameof(xTagDFEE52));
            }
        }


        private string _xTagDFEF57;
        public string xTagDFEF57
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTagDFEF57 = value;
                UpdatedProperties.Add(nameof(xTagDFEF57));
            }
        }


        /// <summary>
        /// Same tag pattern, recorded under xTagDF900F.
        /// </summary>
        private string _xTagDF900F;
        public string xTagDF900F
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTagDF900F = value;
                UpdatedProperties.Add(nameof(xTagDF900F));
            }
        }


        private string _xTagDF9001;
        public string xTagDF9001
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTagDF9001 = value;
                UpdatedProperties.Add(nameof(xTagDF9001));
            }
        }


        private string _xTagDF9009;
        public string xTagDF9009
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTagDF9009 = value;
                UpdatedProperties.Add(nameof(xTagDF9009));
            }
        }


        private string _xTagDF9006;
        public string xTagDF9006
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTagDF9006 = value;
                UpdatedProperties.Add(nameof(xTagDF9006));
            }
        }


        private string _xTagDF9015;
        public string xTagDF9015
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTagDF9015 = value;
                UpdatedProperties.Add(nameof(xTagDF9015));
            }
        }


        private string _xTagDF9020;
        public string xTagDF9020
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTagDF9020 = value;
                UpdatedProperties.Add(nameof(xTagDF9020));
            }
        }


        private string _xTagDF9021;
        public string xTagDF9021
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTagDF9021 = value;
                UpdatedProperties.Add(nameof(xTagDF9021));
            }
        }


        /// <summary>
        /// Stored and recorded under xTag9F1F.
        /// </summary>
        private string _xTag9F1F;
        public string xTag9F1F
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F1F = value;
                UpdatedProperties.Add(nameof(xTag9F1F));
            }
        }


        private string _xTagFF21;
        public string xTagFF21
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTagFF21 = value;
                UpdatedProperties.Add(nameof(xTagFF21));
            }
        }


        private string _xTag9F08;
        public string xTag9F08
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F08 = value;
                UpdatedProperties.Add(nameof(xTag9F08));
            }
        }


        private string _xTag9F17;
        public string xTag9F17
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag9F17 = value;
                UpdatedProperties.Add(nameof(xTag9F17));
            }
        }


        /// <summary>
        /// The last tag property, with the same behavior as the others.
        /// </summary>
        private string _xTag8E;
        public string xTag8E
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTag8E = value;
                UpdatedProperties.Add(nameof(xTag8E));
            }
        }


        /// <summary>
        /// Stored as text, separate from xDeviceType.
        /// </summary>
        private string _xDeviceTypeIndicator;
        public string xDeviceTypeIndicator
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xDeviceTypeIndicator = value;
                UpdatedProperties.Add(nameof(xDeviceTypeIndicator));
            }
        }

        /// <summary>
        /// An enum field with a per-type default. The value is recorded only when assigned.
        /// </summary>
        private EnumFinalAuthInd _xFinalAuthIndicator;
        /// <summary>
        /// The Obsolete attribute has its error flag set to false, so using this property produces
        /// only a compiler warning. The setter still stores the value and records the name.
        /// </summary>
        [xEnumAsString]
        [Obsolete("This is not currently implemented.", false)]
        public EnumFinalAuthInd xFinalAuthIndicator
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xFinalAuthIndicator = value;
                UpdatedProperties.Add(nameof(xFinalAuthIndicator));
            }
        }


        /// <summary>
        /// A character that must be sent to the API on an Authorization/Sale/Force after the card has been
        /// swiped/inserted/tapped. P601 identifies the point of sale as capable of handling transactions authorized
        /// offline.
        /// </summary>
        private string _xPOSEntryMode;
        public string xPOSEntryMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xPOSEntryMode = value;
                UpdatedProperties.Add(nameof(xPOSEntryMode));
            }
        }


        /// <summary>
        /// Char/byte sent with authorization message during EMV capable swipes.
        /// </summary>
        private string _xTerminalEntryCapability;
        /// <summary>
        /// Stored as a string, with no single-character limit enforced.
        /// </summary>
        public string xTerminalEntryCapability
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xTerminalEntryCapability = value;
                UpdatedProperties.Add(nameof(xTerminalEntryCapability));
            }
        }
        /// <summary>
        /// Stored as given.
        /// </summary>
        private string _xECI;

        public string xECI
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xECI = value;
                UpdatedProperties.Add(nameof(xECI));
            }
        }
        /// <summary>
        /// Stored verbatim.
        /// </summary>
        private string _xCAVV;

        public string xCAVV
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xCAVV = value;
                UpdatedProperties.Add(nameof(xCAVV));
            }
        }
        /// <summary>
        /// The different casing of x3dsId and x3DSReferenceID gives them different fields and
        /// different recorded names.
        /// </summary>
        private string _x3dsId;

        public string x3dsId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _x3dsId = value;
                UpdatedProperties.Add(nameof(x3dsId));
            }
        }
        /// <summary>
        /// Separate from x3dsId.
        /// </summary>
        private string _x3DSReferenceID;

        public string x3DSReferenceID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _x3DSReferenceID = value;
                UpdatedProperties.Add(nameof(x3DSReferenceID));
            }
        }
        /// <summary>
        /// Unlike AdditionalParameters, null is stored as null here. The name is recorded whatever
        /// the value.
        /// </summary>
        private ymwDictionary _xUnsupportedTags;

        public ymwDictionary xUnsupportedTags
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xUnsupportedTags = value;
                UpdatedProperties.Add(nameof(xUnsupportedTags));
            }
        }
        /// <summary>
        /// A bool, unlike the string xContactlessCapable.
        /// </summary>
        private bool _xEMVCapable;
        
        public bool xEMVCapable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xEMVCapable = value;
                UpdatedProperties.Add(nameof(xEMVCapable));
            }
        }

        /// <summary>
        /// A bool, recorded even when false.
        /// </summary>
        private bool _xRequireSplitCapturable;
        
        public bool xRequireSplitCapturable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xRequireSplitCapturable = value;
                UpdatedProperties.Add(nameof(xRequireSplitCapturable));
            }
        }

        /// <summary>
        /// A bool. The default false is not recorded until assigned.
        /// </summary>
        private bool _xDisableNotifyOnSettlementFailure;
        
        public bool xDisableNotifyOnSettlementFailure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xDisableNotifyOnSettlementFailure = value;
                UpdatedProperties.Add(nameof(xDisableNotifyOnSettlementFailure));
            }
        }

        /// <summary>
        /// Stored as an opaque string.
        /// </summary>
        private string _xPaymentTokenData;

        public string xPaymentTokenData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xPaymentTokenData = value;
                UpdatedProperties.Add(nameof(xPaymentTokenData));
            }
        }

        /// <summary>
        /// Stored as given.
        /// </summary>
        private string _xClickToPayTransactionId;

        public string xClickToPayTransactionId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xClickToPayTransactionId = value;
                UpdatedProperties.Add(nameof(xClickToPayTransactionId));
            }
        }

        /// <summary>
        /// Stored separately from the transaction id.
        /// </summary>
        private string _xClickToPayExternalClientId;

        public string xClickToPayExternalClientId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xClickToPayExternalClientId = value;
                UpdatedProperties.Add(nameof(xClickToPayExternalClientId));
            }
        }

        /// <summary>
        /// Stored as text.
        /// </summary>
        private string _xClickToPayEncryptionKey;

        public string xClickToPayEncryptionKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xClickToPayEncryptionKey = value;
                UpdatedProperties.Add(nameof(xClickToPayEncryptionKey));
            }
        }

        /// <summary>
        /// A string, unlike the bool xEMVCapable, so the caller's exact text is kept.
        /// </summary>
        private string _xContactlessCapable;
        public string xContactlessCapable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xContactlessCapable = value;
                UpdatedProperties.Add(nameof(xContactlessCapable));
            }
        }


        /// <summary>
        /// Warning-only Obsolete. It passes the pickup date to SetBeginDate, so the value lands in
        /// xBeginDate with the five-digit fraction format, and xBeginDate is recorded rather than
        /// any AutoRental name.
        /// </summary>
        [Obsolete("Use SetBeginDate")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void xAutoRentalPickupDate_Set(DateTime pickupDate)
        {
            SetBeginDate(pickupDate);
        }

        /// <summary>
        /// Warning-only Obsolete. It forwards to SetEndDate, so xEndDate gets the value and the
        /// recorded name.
        /// </summary>
        [Obsolete("Use SetEndDate")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void xAutoRentalReturnDate_Set(DateTime returnDate)
        {
            SetEndDate(returnDate);
        }

        /// <summary>
        /// The method name uses "Checkin" while the property uses "CheckIn". It sets
        /// xHotelCheckInDate through its setter, so that name is recorded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void xHotelCheckinDate_Set(DateTime checkinDate)
        {
            // This pattern has no fractional seconds, unlike SetBeginDate, so a time of 0.75
            // seconds past the minute prints as :00. No culture is passed, so ':' follows the
            // current culture's time separator.
            xHotelCheckInDate = checkinDate.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Formats the checkout date with the same pattern as the check-in helper, so the two hotel
        /// dates match in layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void xHotelCheckoutDate_Set(DateTime checkoutDate)
        {
            // Assigns through the xHotelCheckOutDate setter, which stores the text and records
            // that property's name.
            xHotelCheckOutDate = checkoutDate.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
