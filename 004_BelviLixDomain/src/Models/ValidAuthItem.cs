/*
 * Holds a company name, its alias, a key, a revision and optional ValidationInfo, all fixed once
 * the object is built. Instances come from an AuthItemDto, from JSON through the marked
 * constructor, or from an existing item or DTO combined with a fresh ValidateKeyDto. Each path
 * creates a new object rather than changing an existing one.
 */
using System;
using Newtonsoft.Json;
using BelviLix.Data;
using BelviLix.Mobile.Data;
using BelviLix.Mobile.Data.Dto;

namespace BelviLix.Domain.Models
{
    public class ValidAuthItem
    {
        #region MyRegion

        public string CompanyName { get; }
        public string CompanyNameAlias { get; }
        public string Key { get; }
        public string Revision { get; }
        
        /// <summary>
        /// The setter is private, so ValidationInfo is set only in the constructor.
        /// </summary>
        private ValidationInfo _validationInfo;
        public ValidationInfo ValidationInfo
        {
            get => _validationInfo;
            private set => _validationInfo = value;
        }

        #endregion
        

        /// <summary>
        /// Newtonsoft.Json fills the get-only properties through this constructor by matching
        /// parameter names; validationInfo is optional, so JSON without it gives null.
        /// </summary>
        [JsonConstructor]
        public ValidAuthItem(string companyName, string companyNameAlias, string key, string revision, ValidationInfo validationInfo = null)
        {
            CompanyName = companyName;
            CompanyNameAlias = companyNameAlias;
            Key = key;
            Revision = revision;

            ValidationInfo = validationInfo;
        }


        /// <summary>
        /// Copies Dba into CompanyName and DbaAlias into CompanyNameAlias.
        /// </summary>
        public static ValidAuthItem ToDomain(AuthItemDto dto)
        {
            Guard.NotNull(dto);

            ValidationInfo ValidInfoFromDto()
            {
                // A missing ValidationInfo on the DTO stays null instead of being passed to
                // FromDto.
                return dto.ValidationInfo != null
                    ? ValidationInfo.FromDto(dto.ValidationInfo)
                    : null;
            }
            
            return new ValidAuthItem(dto.Dba, dto.DbaAlias, dto.Key, dto.Revision, ValidInfoFromDto());
        }

        public static ValidAuthItem ToDomainWithValidationInfo(AuthItemDto dtoAccount, ValidateKeyDto validation)
        {
            Guard.NotNull(dtoAccount);
            Guard.NotNull(validation);
            return new ValidAuthItem(dtoAccount.Dba, dtoAccount.DbaAlias, dtoAccount.Key, dtoAccount.Revision, ValidationInfo.FromDto(validation));
        }

        /// <summary>
        /// Keeps the four fields of the given item and swaps in validation info built from the new
        /// result.
        /// </summary>
        public static ValidAuthItem ToDomainWithValidationInfo(ValidAuthItem domainAccount, ValidateKeyDto validation)
        {
            Guard.NotNull(domainAccount);
            Guard.NotNull(validation);
            return new ValidAuthItem(domainAccount.CompanyName, domainAccount.CompanyNameAlias, domainAccount.Key, domainAccount.Revision, ValidationInfo.FromDto(validation));
        }
    }
}
