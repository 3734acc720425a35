/*
 * Models an authorization response: a BaseDto carrying an assembly version and a list of
 * AuthItemDto entries, each mapping lowercase or snake-case JSON keys onto properties and carrying
 * a ValidateKeyDto. Every property is a plain pass-through to a private field that is hidden from
 * the debugger.
 */
using System.Diagnostics;
using System.Text.Json.Serialization;
namespace BelviLix.Mobile.Data.Dto;

public class AuthDto : BaseDto
{
    /// <summary>
    /// Hidden from debugger variable views, so the value shows once, through its property, rather
    /// than twice.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string assemblyVersion;
    
    public string xAssemblyVersion
    {
        get => assemblyVersion; set => assemblyVersion = value;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private IEnumerable<AuthItemDto> resultData;
    public IEnumerable<AuthItemDto> xResultData
    {
        get => resultData; set => resultData = value;
    }
}

public class AuthItemDto
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string dba;
    
    [JsonPropertyName("dba")]
    public string Dba
    {
        get => dba; set => dba = value;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string dbaAlias;
    
    /// <summary>
    /// Only this property also carries a Newtonsoft name, so under Newtonsoft the others bind by
    /// their CLR names; "dba_alias" could not match DbaAlias by name alone because of the
    /// underscore.
    /// </summary>
    [JsonPropertyName("dba_alias"), Newtonsoft.Json.JsonProperty("dba_alias")]
    public string DbaAlias
    {
        get => dbaAlias; set => dbaAlias = value;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string key;
    
    [JsonPropertyName("key")]
    public string Key
    {
        get => key; set => key = value;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string role;
    [JsonPropertyName("role")]
    public string Role
    {
        get => role; set => role = value;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string sortOrder;
    [JsonPropertyName("sortorder")]
    public string SortOrder
    {
        get => sortOrder; set => sortOrder = value;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string revision;
    
    [JsonPropertyName("revision")]
    public string Revision
    {
        get => revision; set => revision = value;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string mid;
    
    [JsonPropertyName("mid")]
    public string MID
    {
        get => mid; set => mid = value;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ValidateKeyDto validationInfo;

    /// <summary>
    /// Has no JsonPropertyName, so System.Text.Json uses the CLR name ValidationInfo unless a
    /// naming policy is set elsewhere.
    /// </summary>
    public ValidateKeyDto ValidationInfo
    {
        get => validationInfo; set => validationInfo = value;
    }
}
