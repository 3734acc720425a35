using System.Diagnostics;
using System.Text.Json.Serialization;
namespace BelviLix.Common;

public class AuthDto : BaseDto
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string assemblyVersion;
    
    public string xAssemblyVersion
    {
        set => assemblyVersion = value;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private IEnumerable<AuthItemDto> resultData;
    public IEnumerable<AuthItemDto> xResultData
    {
        set => resultData = value;
    }
}

public class AuthItemDto
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string dba;
    
    [JsonPropertyName("dba")]
    public string Dba
    {
        set => dba = value;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string dbaAlias;
    
    [JsonPropertyName("dba_alias")]
    public string DbaAlias
    {
        set => dbaAlias = value;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string key;
    
    [JsonPropertyName("key")]
    public string Key
    {
        set => key = value;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string role;
    [JsonPropertyName("role")]
    public string Role
    {
        set => role = value;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string sortOrder;
    [JsonPropertyName("sortorder")]
    public string SortOrder
    {
        set => sortOrder = value;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string revision;
    
    [JsonPropertyName("revision")]
    public string Revision
    {
        set => revision = value;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string mid;
    
    [JsonPropertyName("mid")]
    public string MID
    {
        set => mid = value;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ValidateKeyDto validationInfo;

    public ValidateKeyDto ValidationInfo
    {
        set => validationInfo = value;
    }
}
