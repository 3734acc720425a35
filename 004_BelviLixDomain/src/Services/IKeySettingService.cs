/*
 * Lists, loads, saves, creates and deletes keys, and lists and creates users, with every call
 * wrapped in ServiceResult.
 */
using BelviLix.Domain.Models;
using BelviLix.Mobile.Data.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BelviLix.Domain.Services
{
    public interface IKeySettingService
    {
        Task<ServiceResult<IEnumerable<Key>>> LoadListKeys();

        Task<ServiceResult<KeyDetails>> LoadKey(string keyId);

        Task<ServiceResult<KeyBaseResponse>> SaveKey(KeyDetails keyDetails);

        Task<ServiceResult<CreateKeyResponse>> CreateKey(KeyDetails keyDetails);

        Task<ServiceResult<KeyBaseResponse>> DeleteKey(string keyId);

        /// <summary>
        /// LoadListUser takes no arguments, so this read-only property is the only filter input the
        /// interface offers for users.
        /// </summary>
        IUserFilter UserFilter { get; }

        Task<ServiceResult<IEnumerable<Key>>> LoadListUser();

        /// <summary>
        /// Users come back as Key items, and user creation returns CreateKeyResponse, the same
        /// types used for keys.
        /// </summary>
        Task<ServiceResult<CreateKeyResponse>> CreateUser(CreateUser newUser);
    }
}
