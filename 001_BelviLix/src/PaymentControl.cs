/*
 * Contract and abstract base view model for a bindable payment-method row. The constructor stores
 * services and callbacks. A new item gets a fresh origin from InitNewOriginPaymentMethod; an
 * existing one goes through SetOriginPaymentMethod. The object then listens to its own
 * PropertyChanged. Text setters trim their input. The listener compares edited fields with the
 * origin and calls NotifyDataChanged when one differs. Subclasses supply the validation and
 * equality maps and the create and update service calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BelviLix.Domain;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Common.Entities;
using BelviLix.Mobile.View;
using BelviLix.Mobile.ViewModel;
using BelviLix.Utility;
using Xamarin.Forms;

namespace BelviLix
{
	public partial interface IBindablePaymentMethod
	{
		public IconState IconState { get; }

		/// <summary>
		/// Write-only for binders; the current state is read back through IconState.
		/// </summary>
		public bool IsExpanded { set; }

		public string PaymentName { set; }

		public string PaymentNameDisplay { get; }

		public bool HasPaymentName { get; }

		public string CardholderName { set; }

		public string Address { set; }

		public string Postcode { set; }

		public bool IsDataChanged { get; }

		public Color EllipsisIconColor { set; }
	}
	public abstract partial class AbstractBindablePaymentMethod : BaseViewModel, IBindablePaymentMethod
	{
		internal readonly IPaymentMethodService paymentMethodService;
		internal readonly ITransactionService transactionService;
		internal readonly string customerId;
		internal readonly OnSetAsDefaultDelegate setAsDefaultDelegate;
		/// <summary>
		/// Assigned only when a non-null delegate is passed to the constructor.
		/// </summary>
		internal DataChangedDelegateAsync dataChangedDelegate;
		/// <summary>
		/// Public callers can only set it; HandleClickOnControl invokes it.
		/// </summary>
		internal ControlClickedDelegate<IBindablePaymentMethod> optionsMenuClickedDelegate { set; private get; }


		CustomerDetailsPermissionElements _customerDetailsPermissions;
		bool _isNew;
		bool _isExpanded;
		string _paymentName;
		string _cardholderName;
		string _address;
		string _postcode;
		bool _setAsDefault;
		PaymentMethod _originPaymentMethod;
		Command _expandCollapseCommand;
		Command _setAsDefaultCommand;
		public abstract bool IsCheck { get; }
		/// <summary>
		/// Per-field flags in which false marks an edited field; read only for existing items.
		/// </summary>
		internal abstract Dictionary<string, bool> DataEqualityState { get; }
		/// <summary>
		/// Each entry is a function, so validation reruns on every read of IsDataChanged.
		/// </summary>
		public abstract Dictionary<string, Func<ValidControl>> ValidationState { get; }

		protected abstract void InitNewOriginPaymentMethod();
		public virtual void SetOriginPaymentMethod(PaymentMethod paymentMethod) => SetOriginFields(paymentMethod);
		internal abstract Task<ServiceResult<BelviLix.Mobile.Data.Dto.HttpRequest.BaseResponse>> UpdatePaymentMethodChanges();
		internal abstract Task<ServiceResult<BelviLix.Mobile.Data.Dto.HttpRequest.BaseResponse>> CreateNewPaymentMethod();

		/// <summary>
		/// paymentMethod is ignored when isNew is true, because the origin is then built by
		/// InitNewOriginPaymentMethod.
		/// </summary>
		public AbstractBindablePaymentMethod(
			IPaymentMethodService paymentMethodService,
			ITransactionService transactionService,
			string customerId,
			PaymentMethod paymentMethod,
			OnSetAsDefaultDelegate setAsDefaultDelegate,
			ControlClickedDelegate<IBindablePaymentMethod> optionsMenuClickedDelegate,
			CustomerDetailsPermissionElements customerDetailsPermissions,
			DataChangedDelegateAsync dataChangedDelegate = null,
			bool isNew = false)
		{
			this.paymentMethodService = paymentMethodService;
			this.transactionService = transactionService;

			this.customerId = customerId;
			this.setAsDefaultDelegate = setAsDefaultDelegate;
			this.optionsMenuClickedDelegate = optionsMenuClickedDelegate;
			CustomerDetailsPermissions = customerDetailsPermissions;

			if (dataChangedDelegate != null)
			{
				this.dataChangedDelegate = dataChangedDelegate;
			}

			IsNew = isNew;

			_expandCollapseCommand = new Command(ExecuteExpandCollapse);
			_setAsDefaultCommand = new Command(ExecuteSetAsDefault);

			if (isNew)
			{
				InitNewOriginPaymentMethod();
			}
			else
			{
				SetOriginPaymentMethod(paymentMethod);
			}

			// Subscribed last, so notices raised while the origin is set up do not reach the
			// comparison handler.
			PropertyChanged += AbstractBindablePaymentMethod_PropertyChanged;
		}

		public CustomerDetailsPermissionElements CustomerDetailsPermissions
		{
			set
			{
				_customerDetailsPermissions = value;

				OnPropertyChanged(nameof(CustomerDetailsPermissions));
			}
		}
		public bool IsNew
		{
			set
			{
				_isNew = value;
				OnPropertyChanged(nameof(IconState));
				OnPropertyChanged(nameof(IsNew));
			}
		}

		/// <summary>
		/// Depends only on _isExpanded; IsNew raises this notice even though _isNew is not part of
		/// the formula.
		/// </summary>
		public IconState IconState =>
			_isExpanded
			? IconState.Expanded
			: IconState.CollapsedAndNotSet;

		public bool IsExpanded
		{
			set
			{
				_isExpanded = value;
				OnPropertyChanged(nameof(IconState));
				OnPropertyChanged(nameof(IsExpanded));
			}
		}

		public string PaymentName
		{
			set
			{
				// value must be non-null because Trim is called on it.
				_paymentName = value.Trim();

				OnPropertyChanged(nameof(PaymentName));
				OnPropertyChanged(nameof(PaymentNameDisplay));
			}
		}
		/// <summary>
		/// An empty name or one made only of spaces becomes empty after trimming and shows "Unnamed
		/// card".
		/// </summary>
		public string PaymentNameDisplay =>
			!HasPaymentName
			? "Unnamed card"
			: _paymentName;

		public bool HasPaymentName =>
			!string.IsNullOrWhiteSpace(_paymentName);

		public string CardholderName
		{
			set
			{
				_cardholderName = value.Trim();
				OnPropertyChanged(nameof(CardholderName));
			}
		}

		public string Address
		{
			set
			{
				_address = value.Trim();
				OnPropertyChanged(nameof(Address));
			}
		}

		public string Postcode
		{
			set
			{
				_postcode = value.Trim();
				OnPropertyChanged(nameof(Postcode));
			}
		}

		public bool SetAsDefault
		{
			set
			{
				_setAsDefault = value;
				OnPropertyChanged(nameof(SetAsDefault));
			}
		}

		public bool IsDataChanged
		{
			get
			{
				// A new item counts as changed only when every validation function reports valid;
				// an empty map gives true.
				if (_isNew)
				{
					return ValidationState.All(@field => @field.Value().IsValid);
				}
				else
				{
					// An existing item counts as changed when any field flag is false; an empty
					// map gives false.
					return DataEqualityState.Any(@field => !@field.Value);
				}
			}
		}

		public Color EllipsisIconColor
		{
			set
			{
				OnPropertyChanged(nameof(EllipsisIconColor));
			}
		}

		public PaymentMethod originPaymentMethod
		{
			get => _originPaymentMethod;
			// The origin must be non-null; its Default flag is copied into SetAsDefault.
			internal set
			{
				_originPaymentMethod = value;
				SetAsDefault = _originPaymentMethod.Default;

				OnPropertyChanged(nameof(originPaymentMethod));
			}
		}

		public Command ExpandCollapseCommand => _expandCollapseCommand;

		public Command SetAsDefaultCommand => _setAsDefaultCommand;

		void HandleExpandCollapse()
		{
			// New items cannot be expanded or collapsed from the command.
			if (_isNew)
			{
				return;
			}

			IsExpanded = !_isExpanded;
		}

		void HandleClickOnControl(View view)
		{
			// Passes this row and the tapped view to the options-menu callback.
			optionsMenuClickedDelegate(this, view);
		}

		void HandleSetAsDefault()
		{
			setAsDefaultDelegate(this);
		}

		public void ClosePopup()
		{
			// Skips the setter when already collapsed, so no redundant notices are raised.
			if (!_isExpanded) return;

			IsExpanded = false;
		}
		/// <summary>
		/// Compares trimmed edits with TokenAlias, Name, Street and Zip. Typing " 1000 " over an
		/// origin Zip of "1000" trims to an equal value, so nothing is notified. Restoring the
		/// original value does not trigger a notice here either.
		/// </summary>
		void AbstractBindablePaymentMethod_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case nameof(PaymentName):
					if (_paymentName != _originPaymentMethod.TokenAlias)
					{
						NotifyDataChanged();
					}

					break;
				case nameof(CardholderName):
					if (_cardholderName != _originPaymentMethod.Name)
					{
						NotifyDataChanged();
					}

					break;
				case nameof(Address):
					if (_address != _originPaymentMethod.Street)
					{
						NotifyDataChanged();
					}

					break;
				case nameof(Postcode):
					if (_postcode != _originPaymentMethod.Zip)
					{
						NotifyDataChanged();
					}

					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Targets of the two commands created in the constructor.
		/// </summary>
		void ExecuteExpandCollapse()
		{
			HandleExpandCollapse();
		}

		void ExecuteSetAsDefault()
		{
			HandleSetAsDefault();
		}

		void ExecuteClickOnControl(View view)
		{
			HandleClickOnControl(view);
		}
	}
}
