/*
 * Backs one field of a payment form for data binding: it keeps the field's definition, its option
 * pairs in Value, and the entered value in CurrentValue. Text and hidden fields bind CurrentValue
 * directly, and checkboxes flip it through CheckboxToggleCommand. Dropdowns open a modal
 * OptionsView built from DropdownValues; the selection comes back through DropdownSelectedCommand
 * and is written to CurrentValue before the modal is popped. Every write to CurrentValue also
 * raises a change for CurrentValueDisplay, which turns the stored value into text. SetCurrentValue
 * loads a value from outside, converting it per InputType and matching dropdown entries against
 * the available options.
 */
using BelviLix.Common;
using BelviLix.Domain;
using System.Collections.Generic;
using Xamarin.Forms;
using System.Linq;

namespace BelviLix
{
    public class BindableLayout : BaseViewModel
    {

        public BindableLayout(string fieldName,
            string label
           , bool required
           , PaymentSiteInputType inputType
           , bool showInPrintReceipt
           , bool showInReceipt
           , IEnumerable<KeyValuePair<object, object>> value = null, object currentValue = null,
            Keyboard keyboard = null)
        {
            FieldName = fieldName;
            Label = label;
            Required = required;
            InputType = inputType;
            ShowInPrintReceipt = showInPrintReceipt;
            ShowInReceipt = showInReceipt;
            Value = value;
            // A checkbox starts at false rather than null, because HandleCheckboxToggle does
            // nothing while CurrentValue is null.
            if(currentValue == null && InputType == PaymentSiteInputType.Checkbox)
            {
                CurrentValue = false;
            }
            else
                CurrentValue = currentValue;
            // A null keyboard falls back to Keyboard.Text; MapSection passes null for every field
            // name it has no numeric keyboard for.
            if (keyboard == null)
                Keyboard = Keyboard.Text;
            else
                Keyboard = keyboard;


            CloseDropdownCommand = new Command(HandleCloseDropDown);

            // The selection arrives as a list and only its first item is used.
            DropdownSelectedCommand =
                new Command<List<BindableOptionsViewItem>>(i =>
                HandleDropdownOptionClick(i.FirstOrDefault()));

            OpenDropdownCommand =
                new Command(HandleOpenDropdown);

            CheckboxToggleCommand =
                new Command(HandleCheckboxToggle);
        }

        #region fields

        private string _fieldName;

        private string _label;

        private Keyboard _keyboard;

        private bool _required;

        private PaymentSiteInputType _inputType;
        private bool _showInPrintReceipt;
        private bool _showInReceipt;
        private IEnumerable<KeyValuePair<object, object>> _value;
        private object _currentValue;

        public string FieldName
        {
            get => _fieldName;
            set => SetProperty(ref _fieldName, value);
        }

        public string Label
        {
            get => _label;
            set => SetProperty(ref _label, value);
        }

        public Keyboard Keyboard
        {
            get => _keyboard;
            set => SetProperty(ref _keyboard, value);
        }

        public bool Required
        {
            get => _required;
            set => SetProperty(ref _required, value);
        }


        public PaymentSiteInputType InputType
        {
            get => _inputType;
            set => SetProperty(ref _inputType, value);
        }

        public bool ShowInPrintReceipt
        {
            get => _showInPrintReceipt;
            set => SetProperty(ref _showInPrintReceipt, value);
        }

        public bool ShowInReceipt
        {
            get => _showInReceipt;
            set => SetProperty(ref _showInReceipt, value);
        }


        public IEnumerable<KeyValuePair<object, object>> Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }

        public object CurrentValue
        {
            get => _currentValue;
            set
            {
                SetProperty(ref _currentValue, value);
                // CurrentValueDisplay has no field of its own, so bindings to it only refresh
                // because of this notification.
                RaisePropertyChanged(nameof(CurrentValueDisplay));
            }
        }

        #endregion

        public string CurrentValueDisplay
        {
            get
            {
                // Three cases, in order. An xCommand field holding a CommandType shows its
                // localized name. An xBillState or xShipState field shows the Text of the option
                // whose Value equals CurrentValue, or empty if none matches. Anything else shows
                // CurrentValue.ToString(), or empty for null.
                if (FieldName == "xCommand" && CurrentValue is CommandType commandType)
                {
                    return Commands.CommandLocalization(commandType);
                }
                if (FieldName == "xBillState" || FieldName == "xShipState")
                {
                    if (CurrentValue != null && DropdownValues != null && DropdownValues.Any())
                    {
                        // Matching uses Equals, so a boxed value matches an equal value held in
                        // the options.
                        var selectedOption =  DropdownValues.FirstOrDefault(e => Equals(e.Value, CurrentValue));

                        if (selectedOption != null)
                        {
                            return selectedOption.Text.ToString();
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                if (CurrentValue != null)
                {
                    return CurrentValue.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Rebuilt on every read, so each access returns a new collection with new item objects.
        /// Each pair in Value gives an option its value from the pair's Value and its label from
        /// the pair's Key. When CurrentValue equals one of the option values (by Equals), that
        /// option is marked selected.
        /// </summary>
        public ObservableCollectionFast<BindableOptionsViewItem> DropdownValues
        {
            get
            {
                var dropdown = new ObservableCollectionFast<BindableOptionsViewItem>();

                var options = new Dictionary<object, string>();

                if (Value != null && Value.Any())
                {
                    foreach (var item in Value)
                    {
                        // Dictionary.Add throws if two pairs share a Value, or if a Value is null.
                        options.Add(item.Value, item.Key.ToString());
                    }
                    dropdown = OptionsViewModel.Generate(options);

                    if(CurrentValue != null)
                    {
                        var AlreadySelected = dropdown.FirstOrDefault(e => Equals(e.Value, CurrentValue));
                        if(AlreadySelected != null)
                        AlreadySelected.Select();
                    }
                }

                return dropdown;
            }
        }

        public Command CloseDropdownCommand { get; }

        public Command<List<BindableOptionsViewItem>> DropdownSelectedCommand { get; }

        public Command CheckboxToggleCommand { get; }

        public Command OpenDropdownCommand { get; }

        /// <summary>
        /// Works by parsing CurrentValue's text, so a stored bool or the string "True" or "false"
        /// both toggle; null or any non-boolean text leaves the value unchanged.
        /// </summary>
        private void HandleCheckboxToggle(object obj)
        {
            if (CurrentValue != null && bool.TryParse(CurrentValue.ToString(), out bool state))
            {
                CurrentValue = !state;
            }
        }

        private async void HandleOpenDropdown(object obj)
        {
            // The modal gets a fresh DropdownValues with the current value preselected, and reuses
            // this field's commands so the pick and the close are handled here.
            OptionsViewModel vm = new OptionsViewModel(Label, false, DropdownValues, false, "Apply")
            {
                OptionSelectedCommand = DropdownSelectedCommand,
                CloseOptionsCommand = CloseDropdownCommand
            };

            var Dropdown = new OptionsView(vm);

            await NavPage.PushProviderModalAsync(Dropdown, true);
        }

        private void HandleDropdownOptionClick(BindableOptionsViewItem newClick)
        {
            // Separator rows are not selectable values.
            if (newClick.IsSeparator) return;

            // Both operands are typed object, so == compares references here, not Equals.
            if (CurrentValue == newClick.Value)
                return;

            var alreadySelected = DropdownValues.FirstOrDefault(e => e.Value != null && e.Value == CurrentValue);

            alreadySelected?.Unselect();

            var newSelected = DropdownValues.FirstOrDefault(e => e.Value != null && e.Value == newClick.Value);

            newSelected?.Select();

            // Setting CurrentValue also refreshes CurrentValueDisplay; the modal is closed only
            // after the value is stored.
            CurrentValue = newClick.Value;

            DropdownValues.Refresh(null);

            HandleCloseDropDown();
        }

        private async void HandleCloseDropDown()
        {
            await NavPage.PopProviderModalAsync(true);
        }

        /// <summary>
        /// Null clears the value for every input type; a non-null value is converted per InputType,
        /// and input types without a case ignore it.
        /// </summary>
        public void SetCurrentValue(object value)
        {
            if (value != null)
            {
                switch (InputType)
                {
                    case PaymentSiteInputType.Text:
                    case PaymentSiteInputType.Hidden:
                        CurrentValue = value;
                        break;
                    case PaymentSiteInputType.Checkbox:
                        // Text that is not a boolean leaves the checkbox unchanged.
                        if (bool.TryParse(value.ToString(), out bool state))
                        {
                            CurrentValue = state;
                        }
                        break;
                    case PaymentSiteInputType.Dropdown:

                        if (FieldName == "xCommand")
                        {
                            // The text is converted to a CommandType; None, or a command missing
                            // from the options, leaves the value unchanged.
                            CommandType deserializedCommand = Commands.ConvertToType(value.ToString());

                            if (deserializedCommand != CommandType.None)
                            {
                                var commandSetAsCurrent = DropdownValues.Select(e => e.Value).Where(p => p != null && p is CommandType command && command == deserializedCommand).FirstOrDefault();

                                if (commandSetAsCurrent != null)
                                {
                                    CurrentValue = commandSetAsCurrent;
                                }
                            }
                        }
                        else
                        {
                            // Matching is by ToString, and the option's own object is stored, not
                            // the argument: SetCurrentValue(5) on a field whose option value is
                            // the string "5" stores "5". No match leaves CurrentValue as it was.
                            var hit = DropdownValues.Select(e => e.Value).Where(p => p != null && p.ToString() == value.ToString()).FirstOrDefault();

                            if (hit != null)
                            {
                                CurrentValue = hit;
                            }
                        }

                        break;
                    default: break;
                }
            }
            else
            {
                CurrentValue = null;
            }
        }
    }
}
