/*
 * Immutable authorization entry holding a company name, alias, key, revision and MID, with
 * optional ValidationInfo. System.Text.Json builds it through the marked constructor.
 */
using System.Text.Json.Serialization;

namespace BelviLix.Common;

public class ValidAuthItem
{
    private ValidationInfo _maybeValidationInfo;

    public string CompanyName { get; }
    public string CompanyNameAlias { get; }
    public string Key { get; }
    public string Revision { get; }
    public string MID { get; }
    public ValidationInfo ValidationInfo
    {
        get => _maybeValidationInfo;
        private set => _maybeValidationInfo = value;
    }

    /// <summary>
    /// Parameter names match the property names so the deserializer can bind them, and
    /// validationInfo stays null when absent.
    /// </summary>
    [JsonConstructor]
    public ValidAuthItem(string companyName, string companyNameAlias, string key, string revision, string mid, ValidationInfo validationInfo = null)
    {
        CompanyName = companyName;
        CompanyNameAlias = companyNameAlias;
        Key = key;
        Revision = revision;
        MID = mid;
        ValidationInfo = validationInfo;
    }
}
