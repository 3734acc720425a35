/*
 * View model for editing an existing payment method, built on the shared create/update payment
 * method base. It copies the stored payment method into its editable properties and validates them
 * before sending an update through the customer service. It also offers a header icon whose click
 * runs a confirm-then-delete path. After a successful delete it pops the page and sends either a
 * payment-method-deleted or a customer-deleted message, depending on whether this was the last
 * method and on the archive setting.
 */
using Autofac;
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Common;
using BelviLix.Mobile.Data.Dto.HttpRequest;
using System.Linq.Expressions;
namespace BelviLix;

public partial class EditPaymentMethodViewModel : AbstractCUPaymentMethodViewModel
{
    private PaymentMethod ExistingPaymentMethod;
    private CustomerDetailsPermissionElements customerDetailsPermission;

    /// <summary>
    /// ExistingPaymentMethod must already be set. The loading indicator wraps only the service
    /// call, and a failed or empty response goes to HandleServiceError and leaves the page open.
    /// </summary>
    private async void TryDeletePaymentMethod(object sender, EventArgs e)
    {


         var result =  await DialogService.DisplayConfirmAsync("Delete", "Are you sure you want to delete this PaymentMethod?", "Delete", "Cancel");

        if (!result) return;
        UserDialogService.ShowLoading();
        var r = await CustomerService.DeletePaymentMethod(new DeletePaymentMethodRequest()
        {
            PaymentMethodID = ExistingPaymentMethod!.PaymentMethodId,

        });
        UserDialogService.HideLoading();
        if (!r.IsSuccess() || r.ResponseObject == null)
        {
            await HandleServiceError(r);
            return;
        }
        await Navigation.PopAsync();
        // A count of 1 is read as deleting the last method. The customer-deleted message is sent
        // only when that holds and the archived setting is true. For example, with 3 methods the
        // payment-method-deleted message is sent.
        var isDeletingLastPM = Data.Count == 1;
        if(isDeletingLastPM == false || CustomerDetailsPermissionSettings.GetArchived() is false)
            SendCustomerPaymentMethodDeletedMessage(r.ResponseObject!);
        else
            SendCustomerDeleteMessage(r.ResponseObject!);
    }
    /// <summary>
    /// Needs ExistingPaymentMethod to be non-null. It copies the name, contact, company, street,
    /// zip and account-updater fields into the editable properties.
    /// </summary>
    private void FillPropertiesFromExistingPaymentMethod()
    {
        FirstName = ExistingPaymentMethod!.CustomerFirstName;
        MiddleInitial = ExistingPaymentMethod!.CustomerMiddleInitital;
        LastName = ExistingPaymentMethod!.CustomerLastName;
        PhoneNumber = ExistingPaymentMethod!.CustomerPhone;
        Email = ExistingPaymentMethod!.CustomerEmail;
        CompanyName = ExistingPaymentMethod!.CompanyName;
        Street = ExistingPaymentMethod!.Street;
        Zip = ExistingPaymentMethod!.Zip;
        AccUpdaterEnabled = ExistingPaymentMethod!.AccUpdaterEnabled;

    }
    /// <summary>
    /// Returns null when validation fails, so callers must tell that apart from a service result.
    /// </summary>
    async Task<ServiceResult<BaseResponse?>?> sendUpdateRequest() {

        var validationSucceed = Validate();
        if (validationSucceed)
        {
            var paymentMethodForUpdate = ModelFromProperties();

            return await CustomerService.UpdatePaymentMethod(paymentMethodForUpdate);

        }
        return null;

    }

    public override bool IsNew => false;

    public override string RightIcon
    {
        get
        {
            if (customerDetailsPermission.HasFlag(CustomerDetailsPermissionElements.CanUserRemovePaymentMethod))
            {
                return null;
            }
            var res = base.RightIcon;
            if (String.IsNullOrEmpty(res))
            {
                return "mi_trash_24";
            }
            return null;
        }
    }

    public override EventHandler RightIconClick
    {
        get
        {
            // The delete handler is attached only when RightIcon yields a value, which keeps the
            // icon and its click in step.
            if (String.IsNullOrEmpty(RightIcon) is false)
            {
                return TryDeletePaymentMethod;
            }
            return base.RightIconClick;
        }
    }
}
