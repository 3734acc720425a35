/*
 * Records which of 37 transaction fields are required, one boolean per field. Instances are built
 * either from a single flag applied to every field or from 37 positional flags. FromDto feeds a
 * data object's members into the positional constructor and uses the single-flag form when the
 * data object is null. ConvertDataToDictionary turns the flags back into a string map under
 * snake_case keys, and Clone returns an independent copy. All state lives in private backing
 * fields that the constructors fill directly and the properties read and write.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using BelviLix.Domain.Services;

namespace BelviLix.Domain
{
    [SuppressMessage( "ReSharper", "InconsistentNaming" )]
    [SuppressMessage( "ReSharper", "SA1306" )]
    public class LoadTransactionRequiredFieldsData : IDataDictionaryConverter, System.ICloneable
    {
        /// <summary>
        /// Backing fields are hidden from debugger variable windows, so while debugging the values
        /// are seen through the matching public properties instead.
        /// </summary>
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _Address;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _AvsStreet;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _AvsZip;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _City;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _Company;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _Country;

        [MethodImpl( MethodImplOptions.NoInlining )]
        [Conditional( "DEBUG" )]
        [Conditional( "SDKDEBUG" )]
        private void MapAlwaysRequiredFields( ref Dictionary<string, string> dictionary )
        {
        }

        /// <summary>
        /// Passes the same value to all 37 parameters of the positional constructor. So new
        /// LoadTransactionRequiredFieldsData(true) marks every field required, and its dictionary
        /// holds "true" under every key. Passing false gives the all-optional record that FromDto
        /// returns for a null data object.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public LoadTransactionRequiredFieldsData( bool allRequired )
            : this( allRequired, allRequired, allRequired, allRequired, allRequired, allRequired, allRequired, allRequired, allRequired, allRequired, allRequired, allRequired, allRequired, allRequired, allRequired, allRequired, allRequired, allRequired, allRequired, allRequired, allRequired, allRequired, allRequired, allRequired, allRequired, allRequired, allRequired, allRequired, allRequired, allRequired, allRequired, allRequired, allRequired, allRequired, allRequired, allRequired, allRequired )
        {
        }

        /// <summary>
        /// Parameter order is the contract, because callers such as FromDto pass values by
        /// position. Since every parameter is a bool, swapping two arguments compiles without error
        /// and silently moves one flag onto another field. Adding a field means adding a parameter
        /// here, an assignment below, a field and property, a dictionary entry and a FromDto
        /// argument, and lengthening the single-flag constructor's argument list to the new count.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public LoadTransactionRequiredFieldsData( bool Address, bool AvsStreet, bool AvsZip, bool City, bool Company, bool Country, bool Custom1, bool Custom2, bool Custom3, bool Custom4, bool Custom5, bool Custom6, bool Custom7, bool Custom8, bool Custom9, bool Custom10, bool Custom11, bool Custom12, bool Custom13, bool Custom14, bool Custom15, bool Custom16, bool Custom17, bool Custom18, bool Custom19, bool CvvAllTransactionsRequired, bool CvvNewTransactionsOnlyRequired, bool Description, bool Email, bool FirstName, bool Invoice, bool LastName, bool OrderId, bool PhoneNumber, bool PoNumber, bool State, bool Zip )
        {
            // Assignments target the backing fields, not the setters. The parameter names equal
            // the property names, so the underscore prefix is what makes each line reach a field.
            // Writing Address = Address would assign the parameter to itself and leave the field
            // false.
            _Address = Address;
            _AvsStreet = AvsStreet;
            _AvsZip = AvsZip;
            _City = City;
            _Company = Company;
            _Country = Country;
            // Custom1 through Custom19 are assigned in numeric order, matching the parameter list
            // and the custom_1 to custom_19 dictionary keys.
            _Custom1 = Custom1;
            _Custom2 = Custom2;
            _Custom3 = Custom3;
            _Custom4 = Custom4;
            _Custom5 = Custom5;
            _Custom6 = Custom6;
            _Custom7 = Custom7;
            _Custom8 = Custom8;
            _Custom9 = Custom9;
            _Custom10 = Custom10;
            _Custom11 = Custom11;
            _Custom12 = Custom12;
            _Custom13 = Custom13;
            _Custom14 = Custom14;
            _Custom15 = Custom15;
            _Custom16 = Custom16;
            _Custom17 = Custom17;
            _Custom18 = Custom18;
            _Custom19 = Custom19;
            _CvvAllTransactionsRequired = CvvAllTransactionsRequired;
            _CvvNewTransactionsOnlyRequired = CvvNewTransactionsOnlyRequired;
            // Description through Zip close the list in the same order as the parameters, which is
            // also the order of their dictionary entries.
            _Description = Description;
            _Email = Email;
            _FirstName = FirstName;
            _Invoice = Invoice;
            _LastName = LastName;
            _OrderId = OrderId;
            _PhoneNumber = PhoneNumber;
            _PoNumber = PoNumber;
            _State = State;
            _Zip = Zip;
        }

        public bool Amount { [MethodImpl( MethodImplOptions.NoInlining )] get; }

        public bool CardNumber { [MethodImpl( MethodImplOptions.NoInlining )] get; }

        public bool ExpirationDate { [MethodImpl( MethodImplOptions.NoInlining )] get; }

        /// <summary>
        /// Each property reads and writes its backing field with no validation. A value set here
        /// shows up in the next ConvertDataToDictionary or Clone call.
        /// </summary>
        public bool Address { get { return _Address; } [MethodImpl( MethodImplOptions.NoInlining )] set { _Address = value; } }

        public bool AvsStreet { get { return _AvsStreet; } [MethodImpl( MethodImplOptions.NoInlining )] set { _AvsStreet = value; } }

        public bool AvsZip { get { return _AvsZip; } [MethodImpl( MethodImplOptions.NoInlining )] set { _AvsZip = value; } }

        public bool City { get { return _City; } [MethodImpl( MethodImplOptions.NoInlining )] set { _City = value; } }

        public bool Company { get { return _Company; } [MethodImpl( MethodImplOptions.NoInlining )] set { _Company = value; } }

        public bool Country { get { return _Country; } [MethodImpl( MethodImplOptions.NoInlining )] set { _Country = value; } }

        /// <summary>
        /// These fields are declared after the constructor that assigns them. Declaration order
        /// makes no difference, because all fields exist, set to false, before any constructor body
        /// runs.
        /// </summary>
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _Custom1;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _Custom2;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _Custom3;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _Custom4;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _Custom5;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _Custom6;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _Custom7;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _Custom8;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _Custom9;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _Custom10;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _Custom11;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _Custom12;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _Custom13;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _Custom14;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _Custom15;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _Custom16;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _Custom17;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _Custom18;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _Custom19;

        /// <summary>
        /// The nineteen custom properties follow the same pattern as the others, each tied to the
        /// backing field of the same number.
        /// </summary>
        public bool Custom1 { get { return _Custom1; } [MethodImpl( MethodImplOptions.NoInlining )] set { _Custom1 = value; } }
        public bool Custom2 { get { return _Custom2; } [MethodImpl( MethodImplOptions.NoInlining )] set { _Custom2 = value; } }
        public bool Custom3 { get { return _Custom3; } [MethodImpl( MethodImplOptions.NoInlining )] set { _Custom3 = value; } }
        public bool Custom4 { get { return _Custom4; } [MethodImpl( MethodImplOptions.NoInlining )] set { _Custom4 = value; } }
        public bool Custom5 { get { return _Custom5; } [MethodImpl( MethodImplOptions.NoInlining )] set { _Custom5 = value; } }
        public bool Custom6 { get { return _Custom6; } [MethodImpl( MethodImplOptions.NoInlining )] set { _Custom6 = value; } }
        public bool Custom7 { get { return _Custom7; } [MethodImpl( MethodImplOptions.NoInlining )] set { _Custom7 = value; } }
        public bool Custom8 { get { return _Custom8; } [MethodImpl( MethodImplOptions.NoInlining )] set { _Custom8 = value; } }
        public bool Custom9 { get { return _Custom9; } [MethodImpl( MethodImplOptions.NoInlining )] set { _Custom9 = value; } }
        public bool Custom10 { get { return _Custom10; } [MethodImpl( MethodImplOptions.NoInlining )] set { _Custom10 = value; } }
        public bool Custom11 { get { return _Custom11; } [MethodImpl( MethodImplOptions.NoInlining )] set { _Custom11 = value; } }
        public bool Custom12 { get { return _Custom12; } [MethodImpl( MethodImplOptions.NoInlining )] set { _Custom12 = value; } }
        public bool Custom13 { get { return _Custom13; } [MethodImpl( MethodImplOptions.NoInlining )] set { _Custom13 = value; } }
        public bool Custom14 { get { return _Custom14; } [MethodImpl( MethodImplOptions.NoInlining )] set { _Custom14 = value; } }
        public bool Custom15 { get { return _Custom15; } [MethodImpl( MethodImplOptions.NoInlining )] set { _Custom15 = value; } }
        public bool Custom16 { get { return _Custom16; } [MethodImpl( MethodImplOptions.NoInlining )] set { _Custom16 = value; } }
        public bool Custom17 { get { return _Custom17; } [MethodImpl( MethodImplOptions.NoInlining )] set { _Custom17 = value; } }
        public bool Custom18 { get { return _Custom18; } [MethodImpl( MethodImplOptions.NoInlining )] set { _Custom18 = value; } }
        public bool Custom19 { get { return _Custom19; } [MethodImpl( MethodImplOptions.NoInlining )] set { _Custom19 = value; } }

        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _CvvAllTransactionsRequired;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _CvvNewTransactionsOnlyRequired;

        /// <summary>
        /// Setting one CVV flag does not change the other. The class stores the two separately and
        /// applies no rule between them, so both can be true at once.
        /// </summary>
        public bool CvvAllTransactionsRequired { get { return _CvvAllTransactionsRequired; } [MethodImpl( MethodImplOptions.NoInlining )] set { _CvvAllTransactionsRequired = value; } }

        public bool CvvNewTransactionsOnlyRequired { get { return _CvvNewTransactionsOnlyRequired; } [MethodImpl( MethodImplOptions.NoInlining )] set { _CvvNewTransactionsOnlyRequired = value; } }

        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _Description;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _Email;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _FirstName;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _Invoice;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _LastName;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _OrderId;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _PhoneNumber;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _PoNumber;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _State;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _Zip;

        /// <summary>
        /// Like the other properties, these return the stored value unchanged. No flag in this
        /// class is derived from another.
        /// </summary>
        public bool Description { get { return _Description; } [MethodImpl( MethodImplOptions.NoInlining )] set { _Description = value; } }

        public bool Email { get { return _Email; } [MethodImpl( MethodImplOptions.NoInlining )] set { _Email = value; } }

        public bool FirstName { get { return _FirstName; } [MethodImpl( MethodImplOptions.NoInlining )] set { _FirstName = value; } }

        public bool Invoice { get { return _Invoice; } [MethodImpl( MethodImplOptions.NoInlining )] set { _Invoice = value; } }

        public bool LastName { get { return _LastName; } [MethodImpl( MethodImplOptions.NoInlining )] set { _LastName = value; } }

        public bool OrderId { get { return _OrderId; } [MethodImpl( MethodImplOptions.NoInlining )] set { _OrderId = value; } }

        public bool PhoneNumber { get { return _PhoneNumber; } [MethodImpl( MethodImplOptions.NoInlining )] set { _PhoneNumber = value; } }

        public bool PoNumber { get { return _PoNumber; } [MethodImpl( MethodImplOptions.NoInlining )] set { _PoNumber = value; } }

        public bool State { get { return _State; } [MethodImpl( MethodImplOptions.NoInlining )] set { _State = value; } }

        public bool Zip { get { return _Zip; } [MethodImpl( MethodImplOptions.NoInlining )] set { _Zip = value; } }
    
        /// <summary>
        /// Every flag under its record key, as "true" or "false".
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> ConvertDataToDictionary()
        {
            // Emits one entry per field, 37 in all, in constructor order. Keys put underscores
            // between words and before custom numbers, so Custom10 becomes custom_10 and
            // CvvNewTransactionsOnlyRequired becomes cvv_new_transactions_only_required.
            // bool.ToString returns "True" or "False", and ToLowerInvariant lowers that without
            // regard to the current culture. A new dictionary is built on each call, so a caller
            // changing it does not affect this instance.
            return new System.Collections.Generic.Dictionary<string, string>
            {
                { "address", _Address.ToString().ToLowerInvariant() },
                { "avs_street", _AvsStreet.ToString().ToLowerInvariant() },
                { "avs_zip", _AvsZip.ToString().ToLowerInvariant() },
                { "city", _City.ToString().ToLowerInvariant() },
                { "company", _Company.ToString().ToLowerInvariant() },
                { "country", _Country.ToString().ToLowerInvariant() },
                { "custom_1", _Custom1.ToString().ToLowerInvariant() },
                { "custom_2", _Custom2.ToString().ToLowerInvariant() },
                { "custom_3", _Custom3.ToString().ToLowerInvariant() },
                { "custom_4", _Custom4.ToString().ToLowerInvariant() },
                { "custom_5", _Custom5.ToString().ToLowerInvariant() },
                { "custom_6", _Custom6.ToString().ToLowerInvariant() },
                { "custom_7", _Custom7.ToString().ToLowerInvariant() },
                { "custom_8", _Custom8.ToString().ToLowerInvariant() },
                { "custom_9", _Custom9.ToString().ToLowerInvariant() },
                { "custom_10", _Custom10.ToString().ToLowerInvariant() },
                { "custom_11", _Custom11.ToString().ToLowerInvariant() },
                { "custom_12", _Custom12.ToString().ToLowerInvariant() },
                { "custom_13", _Custom13.ToString().ToLowerInvariant() },
                { "custom_14", _Custom14.ToString().ToLowerInvariant() },
                { "custom_15", _Custom15.ToString().ToLowerInvariant() },
                { "custom_16", _Custom16.ToString().ToLowerInvariant() },
                { "custom_17", _Custom17.ToString().ToLowerInvariant() },
                { "custom_18", _Custom18.ToString().ToLowerInvariant() },
                { "custom_19", _Custom19.ToString().ToLowerInvariant() },
                { "cvv_all_transactions_required", _CvvAllTransactionsRequired.ToString().ToLowerInvariant() },
                { "cvv_new_transactions_only_required", _CvvNewTransactionsOnlyRequired.ToString().ToLowerInvariant() },
                { "description", _Description.ToString().ToLowerInvariant() },
                { "email", _Email.ToString().ToLowerInvariant() },
                { "first_name", _FirstName.ToString().ToLowerInvariant() },
                { "invoice", _Invoice.ToString().ToLowerInvariant() },
                { "last_name", _LastName.ToString().ToLowerInvariant() },
                { "order_id", _OrderId.ToString().ToLowerInvariant() },
                { "phone_number", _PhoneNumber.ToString().ToLowerInvariant() },
                { "po_number", _PoNumber.ToString().ToLowerInvariant() },
                { "state", _State.ToString().ToLowerInvariant() },
                { "zip", _Zip.ToString().ToLowerInvariant() },
            };
        }

        /// <summary>
        /// A missing record requires nothing.
        /// </summary>
        public static LoadTransactionRequiredFieldsData FromDto(BelviLix.Data.LoadTransactionRequiredFieldsDtoData dataDto)
        {
            // The null case reuses the single-flag constructor with false, so the caller still
            // gets a usable instance rather than null.
            if (dataDto == null)
                return new LoadTransactionRequiredFieldsData(false);
            // Arguments follow the constructor's parameter order, field by field from address
            // through zip. The data object's snake_case members carry the same names as the keys
            // written by ConvertDataToDictionary. A flag read from member avs_zip therefore
            // reappears under key avs_zip.
            return new LoadTransactionRequiredFieldsData(dataDto.address, dataDto.avs_street, dataDto.avs_zip, dataDto.city, dataDto.company, dataDto.country, dataDto.custom_1, dataDto.custom_2, dataDto.custom_3, dataDto.custom_4, dataDto.custom_5, dataDto.custom_6, dataDto.custom_7, dataDto.custom_8, dataDto.custom_9, dataDto.custom_10, dataDto.custom_11, dataDto.custom_12, dataDto.custom_13, dataDto.custom_14, dataDto.custom_15, dataDto.custom_16, dataDto.custom_17, dataDto.custom_18, dataDto.custom_19, dataDto.cvv_all_transactions_required, dataDto.cvv_new_transactions_only_required, dataDto.description, dataDto.email, dataDto.first_name, dataDto.invoice, dataDto.last_name, dataDto.order_id, dataDto.phone_number, dataDto.po_number, dataDto.state, dataDto.zip);
        }
    
        /// <summary>
        /// MemberwiseClone copies every field by value, and all fields here are bool. So the copy
        /// shares nothing with the original, and changing a flag on one leaves the other as it was.
        /// The result is typed object, so callers cast it back to
        /// LoadTransactionRequiredFieldsData.
        /// </summary>
        public object Clone() => MemberwiseClone();
    }
}
