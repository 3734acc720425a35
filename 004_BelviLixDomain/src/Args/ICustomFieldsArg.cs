/*
 * Contract for twenty numbered free-form string fields, Custom01 to Custom20, that travel with a
 * transaction.
 */
namespace BelviLix.Domain.Args
{
    public interface ICustomFieldsArg
    {
        /// <summary>
        /// The two-digit numbering matters: CustomFieldsExtension.FillCustomField matches names
        /// such as "custom07" after lowercasing, and "custom7" would match nothing.
        /// </summary>
        string Custom01 { get; set; }
        string Custom02 { get; set; }
        string Custom03 { get; set; }
        string Custom04 { get; set; }
        string Custom05 { get; set; }
        string Custom06 { get; set; }
        string Custom07 { get; set; }
        string Custom08 { get; set; }
        string Custom09 { get; set; }
        string Custom10 { get; set; }
        string Custom11 { get; set; }
        string Custom12 { get; set; }
        string Custom13 { get; set; }
        string Custom14 { get; set; }
        string Custom15 { get; set; }
        string Custom16 { get; set; }
        string Custom17 { get; set; }
        string Custom18 { get; set; }
        string Custom19 { get; set; }
        string Custom20 { get; set; }
    }
}
