using BelviLix.Common;

namespace BelviLix.Domain.Models
{
    /// <summary>
    /// Represent abstract model for displaying in list with Checkbox
    /// </summary>
    public class PrincipalSimple 
    {
        /// <summary>
        /// Gets specified key
        /// </summary>
        public string Key { get; }
        /// <summary>
        /// Gets specified company name
        /// </summary>
        public string CompanyName { get; }
        /// <summary>
        /// Gets specified MID
        /// </summary>
        public string MID { get; }
        /// <summary>
        /// Gets if the currentKey should be selected or not
        /// </summary>
        public bool Selected { get; }

        public string PhoneNumber { get; set; }

        public PrincipalSimple() { }

        /// <summary>
        /// This attribute selects the constructor Newtonsoft.Json uses when deserializing.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        /// <summary>
        /// Create new instance of simple principal
        /// </summary>
        /// <param name="model">Gets key and all information about him</param>
        /// <param name="_mid">Key's MID</param>
        /// <param name="selected">Key's select</param>
        public PrincipalSimple(ValidAuthItem model, string _mid, bool selected = false)
        {
            Data.Guard.NotNull(model);
            Key = model.Key;
            this.MID = _mid;
            this.Selected = selected;
            // The alias wins over the real company name; if both are blank, CompanyName stays
            // null.
            if (!string.IsNullOrWhiteSpace(model.CompanyNameAlias))
                CompanyName = model.CompanyNameAlias;
            else if (!string.IsNullOrWhiteSpace(model.CompanyName))
                CompanyName = model.CompanyName;
        }
    }
}
