using System.Linq;
using System.Threading.Tasks;
using BelviLix.Domain;
using BelviLix.Mobile.Data.Dto.HttpRequest;
using Xamarin.Forms;

namespace BelviLix
{
	/// <summary>
	/// A control of an item was tapped (a payment method row's options button).
	/// </summary>
	public delegate void ControlClickedDelegate<T>(T item, View control);

	public abstract partial class AbstractBindablePaymentMethod
	{
		bool _isPopupOpen;
		PaymentMethodDto _paymentMethodDto;

		public bool IsPopupOpen
		{
			get => _isPopupOpen;
			set => SetProperty(ref _isPopupOpen, value);
		}

		bool IBindablePaymentMethod.IsNew
		{
			get => _isNew;
			set => IsNew = value;
		}

		bool IBindablePaymentMethod.SetAsDefault
		{
			get => _setAsDefault;
			set => SetAsDefault = value;
		}

		/// <summary>
		/// The method as the API takes it, holding what is typed into the fields it has no row field for.
		/// </summary>
		protected PaymentMethodDto PaymentMethodDto => _paymentMethodDto ?? (_paymentMethodDto = PaymentMethod.SetPaymentMethodForUpdate(_originPaymentMethod));

		public bool IsPaymentMethodValid() => ValidationState.All(field => field.Value().IsValid);

		public Task DeletePaymentMethod() => paymentMethodService.DeletePaymentMethod(_originPaymentMethod.PaymentMethodId);

		public Task SavePaymentMethod() => _isNew ? CreateNewPaymentMethod() : UpdatePaymentMethodChanges();

		void NotifyDataChanged() => dataChangedDelegate?.Invoke();

		/// <summary>
		/// Takes the method and shows its name, holder, address and postcode.
		/// </summary>
		void SetOriginFields(PaymentMethod paymentMethod)
		{
			originPaymentMethod = paymentMethod;
			PaymentName = paymentMethod.TokenAlias ?? string.Empty;
			CardholderName = paymentMethod.Name ?? string.Empty;
			Address = paymentMethod.Street ?? string.Empty;
			Postcode = paymentMethod.Zip ?? string.Empty;
		}

		protected bool IsSetAsDefault => _setAsDefault;

		/// <summary>
		/// Whether each row field still holds its origin value.
		/// </summary>
		protected System.Collections.Generic.Dictionary<string, bool> RowDataEqualityState => new System.Collections.Generic.Dictionary<string, bool>
		{
			{ nameof(PaymentName), _paymentName == _originPaymentMethod.TokenAlias },
			{ nameof(CardholderName), _cardholderName == _originPaymentMethod.Name },
			{ nameof(Address), _address == _originPaymentMethod.Street },
			{ nameof(Postcode), _postcode == _originPaymentMethod.Zip },
		};

		/// <summary>
		/// The origin method with the row's fields as edited.
		/// </summary>
		protected PaymentMethod EditedPaymentMethod()
		{
			var edited = PaymentMethod.GetRESTModel(PaymentMethod.SetPaymentMethodForUpdate(_originPaymentMethod));
			edited.TokenType = _originPaymentMethod.TokenType;
			edited.Token = _originPaymentMethod.Token;
			edited.TokenAlias = string.IsNullOrWhiteSpace(_paymentName) ? null : _paymentName;
			edited.Name = string.IsNullOrWhiteSpace(_cardholderName) ? null : _cardholderName;
			edited.Street = string.IsNullOrWhiteSpace(_address) ? null : _address;
			edited.Zip = string.IsNullOrWhiteSpace(_postcode) ? null : _postcode;
			return edited;
		}

		protected static ServiceResult<BaseResponse> AsBaseResponse(ServiceResult<CreatePaymentMethodResponse> result)
			=> result.IsSuccess ? ServiceResult<BaseResponse>.Success(result.Data) : ServiceResult<BaseResponse>.Failure(result.ErrorMessage);
	}
}
