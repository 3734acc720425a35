/*
 * The edit payment method screen: its constructor, data loading, saving and the request types for
 * update and removal. LoadDataAsync fills the editable fields from the existing method and fetches
 * all of the customer's methods into Data. HandleSavePaymentMethod awaits sendUpdateRequest, goes
 * back on success and shows the error otherwise. ModelFromProperties builds the update model from
 * the fields while keeping the existing method's identity. PaymentMethodRequests turns the
 * service's results into ServiceResult<BaseResponse> or DeletePaymentMethodResponse, and the
 * removal messages go out through WeakReferenceMessenger.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Data.Dto.HttpRequest;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace BelviLix
{
    public partial class EditPaymentMethodViewModel
    {
        /// <summary>
        /// The base is told the customer id, whether the method is a card (TokenType.CC), and its
        /// card type.
        /// </summary>
        public EditPaymentMethodViewModel(ITransactionService transactionService, IPaymentMethodService paymentMethodService, Customer customer, PaymentMethod paymentMethod, CustomerDetailsPermissionElements customerDetailsPermission)
            : base(transactionService, paymentMethodService, customer.CustomerId, paymentMethod.TokenType == TokenType.CC, paymentMethod.CardType)
        {
            this.customer = customer;
            ExistingPaymentMethod = paymentMethod;
            this.customerDetailsPermission = customerDetailsPermission;
        }

        /// <summary>
        /// The customer's payment methods.
        /// </summary>
        List<PaymentMethod> Data { get; set; } = new List<PaymentMethod>();

        /// <summary>
        /// Fills the fields from the method and loads the customer's payment methods.
        /// </summary>
        public async Task LoadDataAsync()
        {
            PaymentName = ExistingPaymentMethod.TokenAlias;
            CardholderName = ExistingPaymentMethod.Name;
            // The method counts as the default only when its id equals the customer's default
            // method id.
            IsDefaultPaymentMethod = ExistingPaymentMethod.PaymentMethodId == customer.DefaultPaymentMethodId;
            FillPropertiesFromExistingPaymentMethod();
            var methods = await paymentMethodService.GetPaymentMethodsForCustomer(new PaymentMethodOptions(new PaymentMethodFilter { CustomerId = customer.CustomerId }));
            // On failure Data keeps its earlier value, an empty list at first; a null
            // PaymentMethods becomes an empty list.
            if (methods.IsSuccess)
                Data = (methods.Data.PaymentMethods ?? Enumerable.Empty<PaymentMethod>()).ToList();
        }

        /// <summary>
        /// The edited method is saved and the screen goes back.
        /// </summary>
        protected override async Task HandleSavePaymentMethod()
        {
            var result = await sendUpdateRequest();
            // A null result ends the save with no navigation and no message.
            if (result == null)
                return;

            if (result.IsSuccess)
                await Navigation.PopAsync();
            else
                await DisplayError(GetErrorMessage(result), "Ok");
        }

        /// <summary>
        /// The id, revision and token are copied from the existing method, so the update targets
        /// the same stored method at the revision it was read at.
        /// </summary>
        PaymentMethod ModelFromProperties()
        {
            var paymentMethod = PaymentMethodFromFields();
            paymentMethod.PaymentMethodId = ExistingPaymentMethod.PaymentMethodId;
            paymentMethod.Revision = ExistingPaymentMethod.Revision;
            paymentMethod.Token = ExistingPaymentMethod.Token;
            return paymentMethod;
        }

        /// <summary>
        /// A new PaymentMethodRequests is built on each access.
        /// </summary>
        PaymentMethodRequests CustomerService => new PaymentMethodRequests(paymentMethodService, ExistingPaymentMethod);

        Task HandleServiceError(DeletePaymentMethodResponse response) => DisplayError(response.ErrorMessage, "Ok");

        void SendCustomerPaymentMethodDeletedMessage(PaymentMethod paymentMethod) => WeakReferenceMessenger.Default.Send(new CustomerPaymentMethodDeletedMessage(paymentMethod));

        /// <summary>
        /// The message carries this screen's customer.
        /// </summary>
        void SendCustomerDeleteMessage(PaymentMethod paymentMethod) => WeakReferenceMessenger.Default.Send(new CustomerDeleteMessage(customer));

        /// <summary>
        /// The method's update and removal, through the payment method service.
        /// </summary>
        class PaymentMethodRequests
        {
            readonly IPaymentMethodService paymentMethodService;
            readonly PaymentMethod existing;

            public PaymentMethodRequests(IPaymentMethodService paymentMethodService, PaymentMethod existing)
            {
                this.paymentMethodService = paymentMethodService;
                this.existing = existing;
            }

            public async Task<ServiceResult<BaseResponse>> UpdatePaymentMethod(PaymentMethod paymentMethod)
            {
                // The default flag passed to the service is read from the model itself.
                var result = await paymentMethodService.UpdatePaymentMethod(paymentMethod, paymentMethod.Default);
                // The data and the error message carry over into the BaseResponse result.
                return result.IsSuccess ? ServiceResult<BaseResponse>.Success(result.Data) : ServiceResult<BaseResponse>.Failure(result.ErrorMessage);
            }

            public async Task<DeletePaymentMethodResponse> DeletePaymentMethod(DeletePaymentMethodRequest request)
            {
                var result = await paymentMethodService.DeletePaymentMethod(request.PaymentMethodID);
                // On success the response carries the existing method, not one returned by the
                // service; on failure it carries null, and the error text may also be null.
                return new DeletePaymentMethodResponse(result.IsSuccess, result.IsSuccess ? existing : null, result.ErrorMessage?.Message);
            }
        }

        class DeletePaymentMethodRequest
        {
            public string PaymentMethodID { get; set; }
        }

        /// <summary>
        /// The removal's answer: the method removed, or the error.
        /// </summary>
        class DeletePaymentMethodResponse
        {
            readonly bool success;

            public DeletePaymentMethodResponse(bool success, PaymentMethod responseObject, string errorMessage)
            {
                this.success = success;
                ResponseObject = responseObject;
                ErrorMessage = errorMessage;
            }

            public bool IsSuccess() => success;

            public PaymentMethod ResponseObject { get; }

            public string ErrorMessage { get; }
        }
    }

    /// <summary>
    /// A customer's payment method was removed.
    /// </summary>
    public class CustomerPaymentMethodDeletedMessage : ValueChangedMessage<PaymentMethod>
    {
        public CustomerPaymentMethodDeletedMessage(PaymentMethod value) : base(value) { }
    }

    /// <summary>
    /// A customer was removed with its last payment method.
    /// </summary>
    public class CustomerDeleteMessage : ValueChangedMessage<Customer>
    {
        public CustomerDeleteMessage(Customer value) : base(value) { }
    }

    /// <summary>
    /// Whether removing a customer's last payment method removes (archives) the customer; off unless set.
    /// </summary>
    public static class CustomerDetailsPermissionSettings
    {
        /// <summary>
        /// Static, so the value is shared by the whole process; false until set.
        /// </summary>
        public static bool Archived { get; set; }

        public static bool GetArchived() => Archived;
    }
}
