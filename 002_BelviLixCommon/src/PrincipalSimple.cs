/*
 * Holds a principal's key, company name and merchant ID, either as a ValidAuthItem or as separate
 * strings. Key, CompanyName and MID read the item first and fall back to the constructor strings
 * when the item or its value is null.
 */
using System.Runtime.CompilerServices;

namespace BelviLix.Common
{
    public class PrincipalSimple
    {

        #region Fields
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ValidAuthItem _model;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly string _key;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly string _companyNameAlias;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly string _companyName;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly string _mid;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly bool _selected = false;

        #endregion

        #region Properties

        /// <summary>
        /// The setter is private and only the JSON constructor assigns it; when it is null, Key,
        /// CompanyName and MID return the string fields.
        /// </summary>
        public ValidAuthItem CurrentKey { get { return _model; } private set { _model = value; } }

        public string Key => _model?.xKey ?? _key;

        public string CompanyName => _model?.CompanyName ?? _companyName;

        public string MID => _model?.MerchantID ?? _mid;

        public bool Selected => _selected;

        #endregion


        #region Constructors
        /// <summary>
        /// System.Text.Json uses this constructor when deserializing. It leaves the key and company
        /// name fields null, so those properties return null unless currentKey supplies them.
        /// </summary>
        [System.Text.Json.Serialization.JsonConstructor]
        public PrincipalSimple(ValidAuthItem currentKey, string mid, bool selected = false)
        {
            CurrentKey = currentKey;
            _mid = mid;
            _selected = selected;
        }

        public PrincipalSimple(
            string key,
            string companyNameAlias,
            string companyName,
            string _mid,
            bool selected = false)
        {
            _key = key;
            _companyNameAlias = companyNameAlias;
            _companyName = companyName;
            // The parameter named _mid shadows the field, so this. is needed to assign the field
            // instead of the parameter.
            this._mid = _mid;
            _selected = selected;
        }

        #endregion

    }
}
