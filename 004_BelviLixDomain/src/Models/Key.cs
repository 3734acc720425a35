/*
 * Describes an API key: its id, description, key type, role, and whether it is the master key.
 */
using System;
using System.Text;

namespace BelviLix.Domain.Models
{
    public class Key
    {
        public String Id { get; set; }
        public String KeyDescription { get; set; }
        public KeyType KeyType { get; set; }
        public RoleType RoleType { get; set; }
        public Boolean IsMasterKey { get; set; }

        /// <summary>
        /// Takes the id from the argument rather than from the DTO, and converts the DTO's key type
        /// and role through KeyTypeExtension.Convert and RoleTypeExstension.ConvertType.
        /// </summary>
        public static Key ConvertFromDto(String id, BelviLix.Mobile.Data.Dto.KeyDto keyDto)
        {
            var key = new Key();
            key.Id = id;
            key.IsMasterKey = keyDto.IsMasterKey;
            key.KeyDescription = keyDto.KeyDescription;
            key.KeyType = KeyTypeExtension.Convert(keyDto.KeyType);
            key.RoleType = RoleTypeExstension.ConvertType(keyDto.Role);
            return key;
        }
    }
}
