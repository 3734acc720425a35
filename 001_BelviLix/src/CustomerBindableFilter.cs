/*
 * One row of a customer filter list. A separator row carries no delegates and its Label throws. An
 * expandable row keeps typed text in TemporaryValue until ApplyCommand commits it through
 * SetValue. It then tells the owner through the value-set delegate and asks for a refresh.
 * IconState is recomputed from IsOpen and IsSet whenever either changes.
 */
using System;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// One row of the customer filter list: a separator, or a text filter that is typed in and
    /// then applied.
    /// </summary>
    public class CustomerBindableFilter : BaseBindableFilter
    {
        public delegate void OnValueSetDelegate(CustomerBindableFilter item);
        public delegate void OnRefreshDelegate(CustomerBindableFilter item);

        /// <summary>
        /// Both delegates are null on separator rows.
        /// </summary>
        readonly OnValueSetDelegate ValueSetDelegate;
        readonly OnRefreshDelegate RefreshDelegate;

        bool _isSet;
        object _value;
        string _temporaryValue;
        string _displayValue;
        bool _isOpen;
        IconState _iconState = IconState.CollapsedAndNotSet;

        CustomerBindableFilter(FilterTemplateType templateType, CustomerFilterType filterType, OnValueSetDelegate valueSetDelegate, OnRefreshDelegate refreshDelegate)
        {
            TemplateType = templateType;
            FilterType = filterType;
            ValueSetDelegate = valueSetDelegate;
            RefreshDelegate = refreshDelegate;
            // Refresh runs after the toggle so the owner sees the new IsOpen.
            ShowHideCommand = new Command(() =>
            {
                IsOpen = !IsOpen;
                RefreshDelegate(this);
            });
            // SetValue runs first so the owner's delegate reads the committed value. The command
            // is disabled for blank text, and the TemporaryValue setter re-evaluates this.
            ApplyCommand = new Command(() =>
            {
                SetValue(TemporaryValue);
                ValueSetDelegate(this);
                RefreshDelegate(this);
            }, () => !string.IsNullOrWhiteSpace(TemporaryValue));
        }

        public static CustomerBindableFilter Separator()
            => new CustomerBindableFilter(FilterTemplateType.Separator, CustomerFilterType.None, null, null);

        public static CustomerBindableFilter AsExpandable(CustomerFilterType filterType, OnValueSetDelegate valueSetDelegate, OnRefreshDelegate refreshDelegate)
            => new CustomerBindableFilter(FilterTemplateType.Collapsed, filterType, valueSetDelegate, refreshDelegate);

        public FilterTemplateType TemplateType { get; }
        public CustomerFilterType FilterType { get; }
        public bool IsSeparator => TemplateType == FilterTemplateType.Separator;

        public string Label
        {
            get
            {
                switch (FilterType)
                {
                    case CustomerFilterType.CustomerID: return "Customer ID";
                    case CustomerFilterType.CustomerNumber: return "Customer #";
                    case CustomerFilterType.Company: return "Company";
                    case CustomerFilterType.FirstName: return "First name";
                    case CustomerFilterType.LastName: return "Last name";
                    case CustomerFilterType.Email: return "Email";
                    // Separators have no label, so reading it on one throws.
                    default: throw new InvalidOperationException("separator doesn't support Label property");
                }
            }
        }

        public bool IsSet
        {
            get => _isSet;
            private set
            {
                SetProperty(ref _isSet, value);
                UpdateIconState();
            }
        }

        public object Value
        {
            get => _value;
            private set => SetProperty(ref _value, value);
        }

        public string DisplayValue
        {
            get => _displayValue;
            private set => SetProperty(ref _displayValue, value);
        }

        public string TemporaryValue
        {
            get => _temporaryValue;
            set
            {
                // CanExecute is re-evaluated only when the text actually changed.
                if (SetProperty(ref _temporaryValue, value))
                    ApplyCommand.ChangeCanExecute();
            }
        }

        public bool IsOpen
        {
            get => _isOpen;
            set
            {
                SetProperty(ref _isOpen, value);
                UpdateIconState();
            }
        }

        public IconState IconState
        {
            get => _iconState;
            set => SetProperty(ref _iconState, value);
        }

        public Command ShowHideCommand { get; }
        public Command ApplyCommand { get; }

        /// <summary>
        /// An open row shows Expanded whether or not a value is set; a closed row's icon says
        /// whether it holds a value.
        /// </summary>
        void UpdateIconState()
            => IconState = IsOpen ? IconState.Expanded : IsSet ? IconState.CollapsedAndSet : IconState.CollapsedAndNotSet;

        void SetValue(string value)
        {
            // Blank or whitespace text unsets the filter, while " Smith " is stored as "Smith".
            // The typed text is then emptied and the row closes. IsOpen is set last, so the icon
            // update sees both the new IsSet and the closed state.
            IsSet = !string.IsNullOrWhiteSpace(value);
            Value = IsSet ? value.Trim() : null;
            DisplayValue = Value as string;
            TemporaryValue = string.Empty;
            IsOpen = false;
        }

        /// <summary>
        /// Clears the value without telling the owner; it updates the bubbles itself.
        /// </summary>
        public void ClearFilter()
        {
            // Leaves IsOpen as it is, and nulls the typed text, which leaves ApplyCommand
            // disabled.
            IsSet = false;
            Value = null;
            DisplayValue = null;
            TemporaryValue = null;
        }

        /// <summary>
        /// A bubble with a null value leaves the row unset.
        /// </summary>
        public void InitWithBubble(Bubble2<CustomerFilterType> b) => SetValue(b.Value?.ToString());

        public override void SetBehavior(Entry entry)
        {
            // Only the e-mail row switches the keyboard; other rows keep the entry's default.
            if (FilterType == CustomerFilterType.Email)
                entry.Keyboard = Keyboard.Email;
        }
    }
}
