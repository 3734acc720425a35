/*
 * A check payment method: it fixes IsCheck to true, requires the three bank-account fields, and
 * saves edits or new checks through the payment method and transaction services handed to the base
 * class. Edits go straight to UpdatePaymentMethod, while a new check is first saved as a check
 * transaction to obtain a token and only then created as the customer's payment method with that
 * token. Both paths convert their service result to a BaseResponse result through AsBaseResponse.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BelviLix.Domain;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix
{
    public partial class BindableCheckPaymentMethod
    {
        public BindableCheckPaymentMethod(
            IPaymentMethodService paymentMethodService,
            ITransactionService transactionService,
            string customerId,
            PaymentMethod paymentMethod,
            OnSetAsDefaultDelegate setAsDefaultDelegate,
            ControlClickedDelegate<IBindablePaymentMethod> optionsMenuClickedDelegate,
            CustomerDetailsPermissionElements customerDetailsPermissions,
            DataChangedDelegateAsync dataChangedDelegate = null,
            bool isNew = false)
            : base(paymentMethodService, transactionService, customerId, paymentMethod, setAsDefaultDelegate, optionsMenuClickedDelegate, customerDetailsPermissions, dataChangedDelegate, isNew)
        {
        }

        public override bool IsCheck => true;

        internal override Dictionary<string, bool> DataEqualityState => RowDataEqualityState;

        /// <summary>
        /// A check is entered with its account name, routing number and account number.
        /// </summary>
        public override Dictionary<string, Func<ValidControl>> ValidationState => new Dictionary<string, Func<ValidControl>>
        {
            { nameof(AccountName), () => Required(PaymentMethodDto.AccountName, "Enter the account name") },
            { nameof(RoutingNumber), () => Required(PaymentMethodDto.RoutingNumber, "Enter the routing number") },
            { nameof(AccountNumber), () => Required(PaymentMethodDto.AccountNumber, "Enter the account number") },
        };

        /// <summary>
        /// Whitespace-only input counts as missing, so "  " fails with the given message just as
        /// null or empty does.
        /// </summary>
        static ValidControl Required(string value, string errorMessage) => string.IsNullOrWhiteSpace(value) ? ValidControl.Invalid(errorMessage) : ValidControl.Valid;

        internal override async Task<ServiceResult<BaseResponse>> UpdatePaymentMethodChanges()
            => AsBaseResponse(await paymentMethodService.UpdatePaymentMethod(EditedPaymentMethod(), IsSetAsDefault));

        /// <summary>
        /// The gateway keeps the check and gives its token; the customer's new method holds the token.
        /// </summary>
        internal override async Task<ServiceResult<BaseResponse>> CreateNewPaymentMethod()
        {
            // The args come from the transaction service's CheckTransactionArgs, and the three
            // account fields are set on them before the save.
            var args = transactionService.CheckTransactionArgs;
            args.AccountName = PaymentMethodDto.AccountName;
            args.RoutingNumber = PaymentMethodDto.RoutingNumber;
            args.AccountNumber = PaymentMethodDto.AccountNumber;
            var saved = await Task.Run(() => transactionService.CreateSaveTransactionWithCheck(args));
            // On a failed save no payment method is created; the save's error message is passed
            // back as the failure.
            if (!saved.IsSuccess)
                return ServiceResult<BaseResponse>.Failure(saved.ErrorMessage);

            var paymentMethod = EditedPaymentMethod();
            paymentMethod.Token = saved.Data.Token;
            paymentMethod.TokenType = TokenType.Check;
            return AsBaseResponse(await paymentMethodService.CreatePaymentMethod(paymentMethod, customerId, IsSetAsDefault));
        }
    }
}
