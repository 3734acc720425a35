/*
 * Builds option and request objects for payment, transaction, key and user calls. Transaction
 * option builders all read from one IBaseTransactionArgs, so billing, shipping, details and custom
 * fields come from the same input.
 */
using BelviLix.Common;
using BelviLix.Domain.Models;

namespace BelviLix.Domain
{
    public interface IOptionsFactory
    {
        PaymentRequestOptions CreatePaymentRequestOptions();

        TransactionDetailsOptions CreateTransactionDetailsOptions(IBaseTransactionArgs args);

        TransactionBillingOptions CreateTransactionBillingOptions(IBaseTransactionArgs args);

        TransactionShippingOptions CreateTransactionShippingOptions(IBaseTransactionArgs args);

        TransactionCustomFieldsOptions CreateTransactionCustomFieldsOptions(IBaseTransactionArgs args);

        /// <summary>
        /// Key and user builders mirror each other: list takes nothing, details takes only an id,
        /// and create, delete and save take a full details model.
        /// </summary>
        KeysListRequestDto CreateKeysListRequestDto();

        KeyDetailsRequestDto CreateKeyDetailsRequestDto(string keyId);

        KeyCreateRequestDto CreateKeyCreateRequestDto(KeyDetails keyDetails);

        KeyDeleteRequestDto CreateKeyDeleteRequestDto(KeyDetails keyDetails);

        SaveKeyRequestDto CreateSaveKeyRequestDto(KeyDetails keyDetails);

        UsersListRequestDto CreateUsersListRequestDto();

        UserDetailsRequestDto CreateUserDetailsRequestDto(string userId);

        UserCreateRequestDto CreateUserCreateRequestDto(UserDetails userDetails);

        UserDeleteRequestDto CreateUserDeleteRequestDto(UserDetails userDetails);

        SaveUserRequestDto CreateSaveUserRequestDto(UserDetails userDetails);
    }
}
