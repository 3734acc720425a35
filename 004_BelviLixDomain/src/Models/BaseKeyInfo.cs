using BelviLix.Common;

namespace BelviLix.Domain.Models;

/// <summary>
/// This class defines all the fields of the data returned
/// from the Key_Info api endpoint
/// </summary>
public abstract class BaseKeyInfo
{
    public string? Id { get; set; }
    public string? KeyDescription { get; set; }
    public KeyType KeyType { get; set; }
    public RoleType RoleType { get; set; }
    public bool IsMasterKey { get; set; }
    public string? EmailAddress { get; set; }

    /// <summary>
    /// Fills every property from the DTO. Id comes from the caller rather than the DTO, and KeyType
    /// and Role go through their conversion helpers.
    /// </summary>
    protected void ConvertFromBaseDto(string id, BaseKeyInfoDto dto)
    {
        Id = id;
        KeyDescription = dto.KeyDescription;
        KeyType = KeyTypeExtension.Convert(dto.KeyType);
        RoleType = dto.Role.ConvertType();
        IsMasterKey = dto.IsMasterKey;
        EmailAddress = dto.EmailAddress;
    }
}

public class User : BaseKeyInfo {}
