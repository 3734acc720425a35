/*
 * Fills a user-details model from its data DTO.
 */
using BelviLix.Common;
using BelviLix.Data;

namespace BelviLix.Domain.Models
{
    public class UserDetails : BaseKeyDetails
    {
        /// <summary>
        /// Copies nine properties one by one, overwriting the current values; a null dto throws on
        /// the first read.
        /// </summary>
        public void ConvertFromDto(UserDetailsDto dto)
        {
            Nickname = dto.Nickname;
            MerchantNumber = dto.MerchantNumber;
            Id = dto.Id;
            Description = dto.Description;
            CreatedAt = dto.CreatedAt;
            Status = dto.Status;
            CurrencyCode = dto.CurrencyCode;
            Commands = dto.Commands;
            Products = dto.Products;
        }
    }
}
