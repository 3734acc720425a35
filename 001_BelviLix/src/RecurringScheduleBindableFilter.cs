/*
 * Backs one row of the recurring-schedule filter list: a separator, an expandable row where typed
 * text is applied, or an options row whose click is handed to a delegate supplied by the caller.
 * The factory methods choose the kind, and a non-null options delegate is what marks a row as an
 * options row. Typed text goes into TemporaryValue, which controls whether Apply is enabled;
 * applying, or restoring from a bubble, moves it into Value, IsSet and DisplayValue and closes the
 * row. A PropertyChanged handler keeps IconState in step with IsOpen and IsSet, and the value-set
 * and refresh delegates let the owner react after each change.
 */
using BelviLix.Domain.Models;
using Xamarin.Forms;
using System;
using System.Collections;

namespace BelviLix
{
    public class RecurringScheduleBindableFilter : BaseBindableFilter
    {
        /// <summary>
        /// Raised by ShowHideCommand for options rows in place of opening the row; it receives the
        /// row's filter type and the row itself.
        /// </summary>
        public delegate void OnOptionsFilterClick(
            RecurringScheduleFilterType type,
            RecurringScheduleBindableFilter item
        );
        /// <summary>
        /// Non-null only for rows built by AsOptions; IsOptionsFilter tests this field, so it
        /// decides every options-versus-expandable branch in the class.
        /// </summary>
        private readonly OnOptionsFilterClick OptionsClickDelegate;

        public delegate void OnValueSetDelegate(RecurringScheduleBindableFilter item);
        /// <summary>
        /// Called after a value is applied or an option value is set, so the owner can read the new
        /// Value and DisplayValue.
        /// </summary>
        private readonly OnValueSetDelegate ValueSetDelegate;

        public delegate void OnRefreshDelegate(RecurringScheduleBindableFilter item);
        /// <summary>
        /// Called after the open state or the applied value changes so the owner can redraw the
        /// list; separators are built with it null.
        /// </summary>
        private readonly OnRefreshDelegate RefreshDelegate;

        /// <summary>
        /// Display format for option start dates; ProduceFilter sends the same date to the service
        /// as yyyy-MM-dd.
        /// </summary>
        private const string DateFormat = "MM/dd/yyyy";

        #region Fields
        private bool _isSet;
        private object _value;
        private string _temporaryValue;
        private bool _canExecuteApply;
        private string _displayValue;
        private bool _isOpen;
        private IconState _iconState;
        #endregion
        private bool IsOptionsFilter => OptionsClickDelegate != null;

        /// <summary>
        /// Runs the guard against FilterType None, the type that separators carry.
        /// </summary>
        private void ThrowIfOptionsFilter(RecurringScheduleFilterType type)
        {
            bool isInvalid = type == RecurringScheduleFilterType.None;
            BelviLix.Data.Guard.ThrowInNonRelease<InvalidOperationException>(isInvalid, "Type is not supported as an options filter");
        }


        /// <summary>
        /// Private, so rows come only from Separator, AsExpandable or AsOptions. ApplyCommand must
        /// be assigned before TemporaryValue is ever set, because the CanExecuteApply setter calls
        /// ApplyCommand.ChangeCanExecute.
        /// </summary>
        private RecurringScheduleBindableFilter(
            FilterTemplateType templateType,
            RecurringScheduleFilterType filterType,
            OnValueSetDelegate _valueSetDelegate,
            OnRefreshDelegate _refreshDelegate,
            OnOptionsFilterClick _optionsClickDelegate = null
        )
        {
            ValueSetDelegate = _valueSetDelegate;
            RefreshDelegate = _refreshDelegate;
            OptionsClickDelegate = _optionsClickDelegate;
            TemplateType = templateType;
            FilterType = filterType;

            // Options rows never toggle IsOpen, since its setter guards against that; they hand
            // the click to OptionsClickDelegate. Expandable rows flip IsOpen and then ask the
            // owner to refresh.
            ShowHideCommand = new Command(() =>
            {
                if (IsOptionsFilter)
                {
                    OptionsClickDelegate(FilterType, this);
                }
                else
                {
                    IsOpen = !IsOpen;
                    RefreshDelegate(this);
                }
            });

            // Apply commits TemporaryValue and is enabled only while CanExecuteApply is true,
            // which the TemporaryValue setter keeps up to date.
            ApplyCommand = new Command(
                () => SetExpandableValueAndNotify(TemporaryValue),
                () => CanExecuteApply
            );

            // Subscribed before IconState is first set; the initial icon is assigned directly
            // because IsOpen and IsSet start false and no change has been raised yet.
            PropertyChanged += PropertyChanged_Handler;

            IconState = IconState.CollapsedAndNotSet;
        }

        private void ApplyExecuteChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Separator rows have FilterType None and no delegates; Label throws for them.
        /// </summary>
        public static RecurringScheduleBindableFilter Separator()
        {
            return new RecurringScheduleBindableFilter(FilterTemplateType.Separator, RecurringScheduleFilterType.None, null, null);
        }

        /// <summary>
        /// Expandable and options rows share the Collapsed template; the only difference between
        /// them is whether an options delegate is present.
        /// </summary>
        public static RecurringScheduleBindableFilter AsExpandable(
            RecurringScheduleFilterType filterType,
            OnValueSetDelegate valueSetDelegate,
            OnRefreshDelegate refreshDelegate
         )
        {
            return new RecurringScheduleBindableFilter(
                FilterTemplateType.Collapsed,
                filterType,
                valueSetDelegate,
                refreshDelegate
            );
        }

        public static RecurringScheduleBindableFilter AsOptions(
            RecurringScheduleFilterType filterType,
            OnValueSetDelegate valueSetDelegate,
            OnRefreshDelegate refreshDelegate,
            OnOptionsFilterClick optionsClickDelegate
         )
        {
            return new RecurringScheduleBindableFilter(
              FilterTemplateType.Collapsed,
              filterType,
              valueSetDelegate,
              refreshDelegate,
              optionsClickDelegate
            );
        }

        /// <summary>
        /// Resets the row to unset. IsOpen is left as it is, and the IsSet change recomputes
        /// IconState.
        /// </summary>
        public void ClearFilter()
        {
            IsSet = false;
            Value = null;
            DisplayValue = null;
            TemporaryValue = null;
        }

        /// <summary>
        /// Restores state from a bubble without going through Apply. Options rows take the bubble's
        /// value object as it is through SetOptionValue, which also calls ValueSetDelegate;
        /// expandable rows get the value's ToString() text, and no delegate is called.
        /// </summary>
        public void InitWithBubble(Bubble2<RecurringScheduleFilterType> b)
        {
            BelviLix.Data.Guard.ThrowInNonRelease<ArgumentException>(b == null || b.FilterType != FilterType, "Expecting a non null bubble, with matching filter type");

            if (IsOptionsFilter)
            {
                SetOptionValue(b.Value);
            }
            else
            {
                SetExpandableValue(b.Value.ToString());
            }
        }

        /// <summary>
        /// Order matters: the value is stored and the row closed first, so ValueSetDelegate and
        /// then RefreshDelegate see the final Value, DisplayValue and IsOpen.
        /// </summary>
        private void SetExpandableValueAndNotify(string temporaryValue)
        {
            SetExpandableValue(temporaryValue);
            NotifyValueSetDelegate();
            RefreshDelegate(this);
        }

        private void SetExpandableValue(string temporaryValue)
        {
            // Blank or whitespace text clears IsSet and Value but leaves DisplayValue and
            // TemporaryValue as they were.
            if (string.IsNullOrWhiteSpace(temporaryValue))
            {
                IsSet = false;
                Value = null;
            }
            else
            {
                IsSet = true;
                // DisplayValue gets the trimmed text while Value keeps the original: for example "
                // Acme " shows as "Acme" but Value stays "  Acme ". ProduceFilter trims again when
                // it reads bubble values.
                string trimmedValue = temporaryValue.Trim();
                // Every supported type displays the trimmed text. An unknown type hits the guard
                // and, if the guard does not throw, still gets Value set below.
                switch (FilterType)
                {
                    case RecurringScheduleFilterType.Active:
                        DisplayValue = trimmedValue;
                        break;
                    case RecurringScheduleFilterType.Amount:
                        DisplayValue = trimmedValue;
                        break;
                    case RecurringScheduleFilterType.Company:
                        DisplayValue = trimmedValue;
                        break;
                    case RecurringScheduleFilterType.Customer:
                        DisplayValue = trimmedValue;
                        break;
                    case RecurringScheduleFilterType.Frequency:
                        DisplayValue = trimmedValue;
                        break;
                    case RecurringScheduleFilterType.ScheduleName:
                        DisplayValue = trimmedValue;
                        break;
                    case RecurringScheduleFilterType.StartDate:
                        DisplayValue = trimmedValue;
                        break;
                    default:
                        Data.Guard.ThrowInNonRelease<NotImplementedException>(true, "Not implemented filter type");
                        break;
                }

                Value = temporaryValue;
                // Clearing TemporaryValue makes EvalTempValue return false, which disables Apply
                // until new text is typed.
                TemporaryValue = String.Empty;
            }

            // Both branches close the row, so IconState ends as CollapsedAndSet or
            // CollapsedAndNotSet.
            IsOpen = false;
        }

        private void NotifyValueSetDelegate()
        {
            ValueSetDelegate(this);
        }

        /// <summary>
        /// Stores the chosen object itself (a collection, a Frequency or a StartDateFilter,
        /// depending on FilterType), marks the row as set, derives DisplayValue from it and then
        /// notifies the owner. Unlike Apply, it does not call RefreshDelegate or change IsOpen.
        /// </summary>
        public void SetOptionValue(object value)
        {
            Data.Guard.ThrowInNonRelease<InvalidOperationException>(!IsOptionsFilter, "This bindable was not created through AsOptionsand therefor this method can not be called on bindable of this" + FilterType);
            Value = value;
            IsSet = true;
            DisplayValue = ProvideOptionsFilterDisplayValue;
            ValueSetDelegate(this);
        }

        /// <summary>
        /// Builds the text shown for an options value from the runtime type of Value. When that
        /// type does not match FilterType, the guard is hit and an empty string is the fallback.
        /// </summary>
        private string ProvideOptionsFilterDisplayValue
        {
            get
            {
                Data.Guard.ThrowInNonRelease<InvalidOperationException>(!IsOptionsFilter, "This bindable was not created through AsOptionsand therefor this method can not be called on bindable of this" + FilterType);

                switch (FilterType)
                {
                    case RecurringScheduleFilterType.Active:
                        {
                            // Each item is cast to RecurringScheduleActiveType while iterating.
                            // The localized names are joined with a comma and no space, so two
                            // items give "A,B", where A and B are their localized names.
                            if (Value is IEnumerable acitveTypes)
                            {
                                string result = "";
                                foreach (RecurringScheduleActiveType item in acitveTypes)
                                {
                                    if (!string.IsNullOrEmpty(result))
                                    {
                                        result += ",";
                                    }

                                    result += RecurringScheduleActiveTypeLocalization.ForType(item);

                                }
                                return result;
                            }
                            else
                            {
                                Data.Guard.ThrowInNonRelease<NotImplementedException>(true, "Not implemented options filter type");
                                return "";
                            }
                        }
                    case RecurringScheduleFilterType.Frequency:
                        if (Value is Frequency frequency)
                        {
                            // For a Frequency with count 3 and a non-None interval type T this
                            // yields "Every 3 Ts". With no count it yields "Every  T" with two
                            // spaces, and with type None only "Every 3 " remains.
                            string result = "Every ";
                            result += frequency.InvariantCount == null ? "" : frequency.InvariantCount.Value.ToString();
                            result += " ";
                            if (frequency.InvarinatType != IntervalType.None)
                            {
                                result += frequency.InvarinatType;
                                // The plural "s" is added only for counts above one.
                                if (frequency.InvariantCount != null && frequency.InvariantCount > 1)
                                {
                                    result += "s";
                                }
                            }
                            return result;
                        }
                        else
                        {
                            Data.Guard.ThrowInNonRelease<NotImplementedException>(true, "Not implemented options filter type");
                            return "";
                        }
                    case RecurringScheduleFilterType.StartDate:
                        if (Value is StartDateFilter s)
                        {
                            // Formatted with DateFormat through DateToString, passing the filter's
                            // calendar type.
                            return s.StartDate.DateToString(DateFormat, s.CalendarType);
                        }
                        else
                        {
                            Data.Guard.ThrowInNonRelease<NotImplementedException>(true, "Not implemented options filter type");
                            return "";
                        }
                    default:
                        Data.Guard.ThrowInNonRelease<NotImplementedException>(true, "Not implemented options filter type");
                        return "";
                }
            }
        }

        #region Gibberish properties (not bindable )
        public FilterTemplateType TemplateType { get; private set; }
        public RecurringScheduleFilterType FilterType { get; private set; }
        public bool IsSeparator => TemplateType == FilterTemplateType.Separator;
        #endregion

        #region Bindable properties
        /// <summary>
        /// Each change is raised through SetProperty, and PropertyChanged_Handler uses it to
        /// recompute IconState.
        /// </summary>
        public bool IsSet
        {
            get => _isSet;
            private set => SetProperty(ref _isSet, value);
        }

        /// <summary>
        /// Fixed display names per filter type. Separators throw InvalidOperationException and an
        /// unknown type throws ArgumentException, so bind this only on rows that are not
        /// separators.
        /// </summary>
        public string Label
        {
            get
            {
                switch (TemplateType)
                {
                    case FilterTemplateType.Separator:
                        throw new InvalidOperationException("separator doesn't support Label property");
                    default:
                        switch (FilterType)
                        {
                            case RecurringScheduleFilterType.Active:
                                return "Active";
                            case RecurringScheduleFilterType.Amount:
                                return "Amount";
                            case RecurringScheduleFilterType.Company:
                                return "Company";
                            case RecurringScheduleFilterType.Customer:
                                return "Customer";
                            case RecurringScheduleFilterType.Frequency:
                                return "Frequency";
                            case RecurringScheduleFilterType.ScheduleName:
                                return "Schedule name";
                            case RecurringScheduleFilterType.StartDate:
                                return "Start date";
                            default:
                                throw new ArgumentException();
                        }

                }
            }
        }

        /// <summary>
        /// Holds a string for expandable rows and the chosen option object for options rows;
        /// consumers must check FilterType and the runtime type before using it.
        /// </summary>
        public object Value
        {
            get => _value;
            private set => SetProperty(ref _value, value);
        }

        public string TemporaryValue
        {
            get => _temporaryValue;
            set
            {
                // CanExecuteApply is recomputed only when SetProperty reports a change.
                if (SetProperty(ref _temporaryValue, value))
                {
                    CanExecuteApply = EvalTempValue(_temporaryValue);
                }
            }
        }

        /// <summary>
        /// Options rows can always be applied. For expandable rows blank text is rejected; every
        /// supported type then accepts any other text, so the result is true for any non-blank
        /// input. An unknown type hits the guard and returns false.
        /// </summary>
        private bool EvalTempValue(string tempValue)
        {
            if (IsOptionsFilter)
                return true;
            else if (String.IsNullOrWhiteSpace(tempValue))
                return false;

            string newValue;

            switch (FilterType)
            {
                case RecurringScheduleFilterType.Active:
                case RecurringScheduleFilterType.Amount:
                case RecurringScheduleFilterType.Company:
                case RecurringScheduleFilterType.Customer:
                case RecurringScheduleFilterType.Frequency:
                case RecurringScheduleFilterType.ScheduleName:
                case RecurringScheduleFilterType.StartDate:
                    newValue = $"{tempValue}";
                    break;
                default:
                    Data.Guard.ThrowInNonRelease<ArgumentException>(true, "Unsupported type " + FilterType);
                    return false;
            }

            return !String.IsNullOrWhiteSpace(newValue);
        }

        private bool CanExecuteApply
        {
            get => _canExecuteApply;
            set
            {
                // ChangeCanExecute is called on every set, even when the value did not change, so
                // the Apply button re-queries CanExecuteApply.
                SetProperty(ref _canExecuteApply, value);
                ApplyCommand.ChangeCanExecute();
            }
        }

        public string DisplayValue
        {
            get => _displayValue;
            private set => SetProperty(ref _displayValue, value);
        }

        public bool IsOpen
        {
            get => _isOpen;
            set
            {
                // Only expandable rows may be opened or closed; ShowHideCommand and
                // SetExpandableValue keep to that rule.
                if (IsOptionsFilter)
                    Data.Guard.ThrowInNonRelease<InvalidOperationException>(true, "Option filters do not support open/close behavior." +
                                                                      "Ignore setting this field for option typed filters");
                SetProperty(ref _isOpen, value);
            }
        }

        public IconState IconState
        {
            get => _iconState;
            set => SetProperty(ref _iconState, value);
        }

        #endregion

        #region Commands
        public Command ShowHideCommand { get; }
        public Command ApplyCommand { get; }
        #endregion

        void PropertyChanged_Handler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(IsOpen):
                case nameof(IsSet):
                    // IsOpen takes priority over IsSet: an open row shows Expanded whatever its
                    // value, and a closed row shows CollapsedAndSet or CollapsedAndNotSet.
                    if (IsOpen)
                        IconState = IconState.Expanded;
                    else if (IsSet)
                        IconState = IconState.CollapsedAndSet;
                    else
                        IconState = IconState.CollapsedAndNotSet;
                    break;
            }
        }

        /// <summary>
        /// Only Customer rows change the entry, clearing its placeholder; other filter types leave
        /// the entry untouched.
        /// </summary>
        public override void SetBehavior(Entry entry)
        {
            switch (FilterType)
            {
                case RecurringScheduleFilterType.Customer:
                    entry.Placeholder = string.Empty;
                    break;
            }
        }

    }
}
