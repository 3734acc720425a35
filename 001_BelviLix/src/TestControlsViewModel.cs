/*
 * Backs a page that exercises custom controls: tabs, a wrapping left/right arrow picker, a switch,
 * a checker, a validated entry with border, a selector with border fed by a modal options picker,
 * and clickable labels. Each command is created once in the constructor, and most state is exposed
 * through write-only properties that go through SetProperty, while handlers read the backing
 * fields directly. In the selector flow, a click marks the current option and pushes a modal
 * OptionsView, and a pick stores the first picked item's enum value and then pops the modal
 * through ClosePicker.
 */
using Autofac;
using BelviLix.Domain;

namespace BelviLix;

public partial class TestControlsViewModel : BaseViewModel
{
    #region Attributes
    /// <summary>
    /// Backing fields; most properties below have no getter, so commands and handlers read these
    /// fields to get the current state.
    /// </summary>
    Command _goToLoginPageCommand;
    Command<TappedEventArgs> primaryTapCommand;
    bool _isButtonEnabled;
    TestTabItem _selectedTabbedItem;
    string _selectedItemForLeftRightArrowControl;
    Command _leftArrowClickCommand;
    Command _rightArrowClickCommand;
    bool _switchToggle;
    Command _switchToggleCommand;
    bool _isChecked;
    Command _checkerControlCommand;
    string _entryWithBorderText;
    string _entryWithBorderError;
    bool _entryWithBorderIsEnabled;
    Command _validateEntryWithBorderCommand;
    Command _enableEntryWithBorderCommand;
    SelectorWithBorderTestEnum _currentselectorWithBorder;
    Command _selectorWithBorderClickCommand;
    Command<List<BindableOptionsViewItem>> _dataOptionSelectedCommand;
    Command _closePicker;
    ObservableCollectionFast<BindableOptionsViewItem> _selectorWithBorderValues;
    #endregion
    #region Constructors
    public TestControlsViewModel()
    {
        GoToLoginPageCommand = new Command(HandeleGoToLogin);
        Tap_Command = new Command<TappedEventArgs>(HandleTap);
        IsButtonEnabled = true;
        SelectedTabbedItem = TestTabItem.ItemOne;
        // Index 5 is "5", the middle of the ten-value list the arrows step through.
        SelectedItemForLeftRightArrowControl = LeftRightArrowValues[5];
        LeftArrowClickCommand = new Command(() => HandleArrowClick(false));
        RightArrowClickCommand = new Command(() => HandleArrowClick(true));
        // Both toggles read the field's current value, negate it and write it back through the
        // setter.
        SwitchToggleCommand = new Command(() => SwitchToggle = !_switchToggle);
        CheckerControlCommand = new Command(() => IsChecked = !_isChecked);

        // Null or empty text gets the required-field message and stops; otherwise fewer than three
        // characters gets the username error and anything longer clears the error to an empty
        // string. For example "ab" (length 2) shows the error, while "abc" clears it.
        ValidateEntryWithBorderCommand = new Command(() =>
        {
            if (string.IsNullOrEmpty(_entryWithBorderText))
            {
                EntryWithBorderError = Constants.EntryIsRequired;
                return;
            }
            EntryWithBorderError = _entryWithBorderText.Length < 3 ? 
                Localization.UsernameErrorMessage : string.Empty;
        });

        EnableEntryWithBorderCommand = new Command(() => 
            EntryWithBorderIsEnabled = !_entryWithBorderIsEnabled);

        SelectorWithBorderClickCommand = new Command(HandleSelectorWithBorderClick);
        // Only the first picked item counts; a null or empty list gives null, which
        // HandleDataOptionClick ignores.
        DataOptionSelectedCommand = new Command<List<BindableOptionsViewItem>>(selectedItems => HandleDataOptionClick(selectedItems?.FirstOrDefault()));
        // Pops the modal that HandleSelectorWithBorderClick pushes; it serves both as the options
        // view's close command and as the step that runs after a pick.
        ClosePicker = new Command(async () => await NavPage.PopProviderModalAsync());

    }
    #endregion
    #region Commands
    public Command GoToLoginPageCommand { get; }
    public Command<TappedEventArgs> Tap_Command { get; }
    /// <summary>
    /// Returns at once while the enabled flag is false. Otherwise it resolves the authentication
    /// service from the container and, when IsTokensValid reports false, switches the app to the
    /// login screen; a true result changes nothing.
    /// </summary>
    async void HandleTap(TappedEventArgs args)
    {
        if (!_isButtonEnabled)
            return;

        var result = await DIContainer.Instance.Resolve<BelviLix.Domain.Services.IAuthenticationService>().IsTokensValid();

        if (!result)
        {
            App.UseLoginScreen();
            return;
        }
    }
    /// <summary>
    /// Write-only; HandleTap checks the backing field instead.
    /// </summary>
    public bool IsButtonEnabled { set => SetProperty(ref _isButtonEnabled, value); }
    async void HandeleGoToLogin() => await NavPage.PopProviderAsync();

    #endregion

    #region Card Type Test
    /// <summary>
    /// Fixed at Unknown; nothing in this class changes it.
    /// </summary>
    public CardType CardType { get; } = CardType.Unknown;

    #endregion


    #region Tabbed Control Test
    /// <summary>
    /// Keys are the TestTabItem values stored as object, each mapped to a string naming it.
    /// </summary>
    public Dictionary<object, string> TabbedControlItems { get; } = new()
    {
        { TestTabItem.ItemOne,"TestTabItem.ItemOne" },
        { TestTabItem.ItemTwo,"TestTabItem.ItemTwo" },
    };
    public TestTabItem SelectedTabbedItem { set => SetProperty(ref _selectedTabbedItem, value); }

    public enum TestTabItem
    {
        ItemOne,
        ItemTwo
    }
    #endregion

    #region Left/Right Arrow Control
    /// <summary>
    /// The ten strings "0" to "9"; list order defines what left and right mean and where wrapping
    /// happens.
    /// </summary>
    static List<string> LeftRightArrowValues { get; } = new() { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };
    public string SelectedItemForLeftRightArrowControl
    {
        set => SetProperty(ref _selectedItemForLeftRightArrowControl, value);
    }
    public Command LeftArrowClickCommand { get; }
    public Command RightArrowClickCommand { get; }
    /// <summary>
    /// Steps one position with wraparound: right from "9" gives index 10, past the end, so it
    /// returns "0"; left from "0" gives -1, so it returns "9". If the current value is not in the
    /// list, IndexOf gives -1, so right lands on index 0 ("0") and left gets -2, which wraps to
    /// Last ("9").
    /// </summary>
    void HandleArrowClick(bool goRight)
    {
        var currentIndex = LeftRightArrowValues.IndexOf(_selectedItemForLeftRightArrowControl);
        var newIndex = goRight ? 
            currentIndex + 1 : 
            
            currentIndex - 1;

        if (newIndex >= LeftRightArrowValues.Count)
        {
            SelectedItemForLeftRightArrowControl = LeftRightArrowValues.First();
            return;
        }
        if (newIndex < 0)
        {
            SelectedItemForLeftRightArrowControl = LeftRightArrowValues.Last();
            return;
        }
        SelectedItemForLeftRightArrowControl = LeftRightArrowValues[newIndex];
    }
    #endregion

    #region Switch Test
    public bool SwitchToggle { set => SetProperty(ref _switchToggle, value); }
    public Command SwitchToggleCommand { get; }
    #endregion

    #region CheckerControl Test
    public bool IsChecked
    {
        set => SetProperty(ref _isChecked, value);
    }

    public Command CheckerControlCommand { get; }

    #endregion

    #region EntryWithBorder Test
    public string EntryWithBorderText { set => SetProperty(ref _entryWithBorderText, value); }
    public string EntryWithBorderError { set => SetProperty(ref _entryWithBorderError, value); }
    public bool EntryWithBorderIsEnabled { set => SetProperty(ref _entryWithBorderIsEnabled, value); }
    public Command ValidateEntryWithBorderCommand { get; }
    public Command EnableEntryWithBorderCommand { get; }

    #endregion

    #region SelectorWithBorder Test
    public SelectorWithBorderTestEnum CurrentselectorWithBorder
    {
        set => SetProperty(ref _currentselectorWithBorder, value);
    }
    /// <summary>
    /// Computed from the field on every read, e.g. Test2 yields "Test2".
    /// </summary>
    public string CurrentselectorWithBorderString =>
        _currentselectorWithBorder.ToString();
    public Command SelectorWithBorderClickCommand { get; }
    /// <summary>
    /// Calls Select on the option whose Value equals the current enum value (none if nothing
    /// matches), then pushes the picker modal over the cached SelectorWithBorderValues. Its pick
    /// command runs DataOptionSelectedCommand before ClosePicker, so the new value is stored before
    /// the modal is popped.
    /// </summary>
    async void HandleSelectorWithBorderClick()
    {
        SelectorWithBorderValues.FirstOrDefault(e => Equals(e.Value, _currentselectorWithBorder))?.Select();
        await NavPage.PushProviderModalAsync(new OptionsView(new OptionsViewModel("SelectorWithBorder Picker", false, SelectorWithBorderValues)
        {
            OptionSelectedCommand = new Command<List<BindableOptionsViewItem>>(picked => { DataOptionSelectedCommand.Execute(picked); ClosePicker.Execute(null); }),
            CloseOptionsCommand = ClosePicker
        }));
    }
    public Command<List<BindableOptionsViewItem>> DataOptionSelectedCommand { get; }
    /// <summary>
    /// Null input does nothing. Value is unboxed straight to the enum, which matches the items
    /// built by SelectorWithBorderValues, since each one carries its enum member as Value.
    /// </summary>
    async void HandleDataOptionClick(BindableOptionsViewItem newClick)
    {
        if (newClick is null)
            return;

        var dataValue =
        (SelectorWithBorderTestEnum)newClick.Value;

        ChangeDataPickerSelection(dataValue);
    }
    void ChangeDataPickerSelection(SelectorWithBorderTestEnum newValue) =>
        CurrentselectorWithBorder = newValue;

    public Command ClosePicker { get; }

    /// <summary>
    /// Built lazily on first read with one item per enum member in declaration order (Test1, Test2,
    /// Test3), each labelled with the member name and carrying the member as Value; later reads
    /// return the same instance.
    /// </summary>
    public ObservableCollectionFast<BindableOptionsViewItem> SelectorWithBorderValues
    {
        get
        {
            if(_selectorWithBorderValues is null)
            {
                _selectorWithBorderValues = new ObservableCollectionFast<BindableOptionsViewItem>();

                foreach (SelectorWithBorderTestEnum statusData in Enum.GetValues(typeof(SelectorWithBorderTestEnum)))
                {
                    _selectorWithBorderValues.Add(BindableOptionsViewItem.AsItem(statusData.ToString(), statusData));
                }
            }

            return _selectorWithBorderValues;
        }
    }

    public enum SelectorWithBorderTestEnum
    {
        Test1,
        Test2,
        Test3
    }
    #endregion

    #region Clickable Label Bindable Item Test
    /// <summary>
    /// Builds a new collection on every read, so each access creates new items and new command
    /// instances. The first item is bold at size 16 with only non-clickable phrases; the second is
    /// not bold, at size 15, and gives two phrases a click command bound to
    /// HandleClickableLabelClick, each with its own parameter string.
    /// </summary>
    public ObservableCollectionFast<ClickableLabelBindableItem> ClickableLabelBindableItems
    {
        get 
        {
            return new ObservableCollectionFast<ClickableLabelBindableItem>()
            {
                new ClickableLabelBindableItem
                {
                    IsTextBold = true,
                    LabelPhrases = new ObservableCollectionFast<ClickableText>
                    {
                        new ClickableText
                        {
                            Text = "Transaction ",
                            IsClickable = false
                        },
                        new ClickableText
                        {
                            Text = "IS NEEDED ",
                            NotClickableTextColor = Color.Red,
                            IsClickable = false
                        },
                        new ClickableText
                        {
                            Text = "and not NEEDED ",
                            IsClickable = false
                        },
                        new ClickableText
                        {
                            Text = "to send to BelviLix.",
                            IsClickable = false
                        },
                    },
                    FontSize = 16
                },
                new ClickableLabelBindableItem
                {
                    IsTextBold = false,
                    LabelPhrases = new ObservableCollectionFast<ClickableText>
                    {
                        new ClickableText
                        {
                            Text = "This text is ",
                            IsClickable = false
                        },
                        new ClickableText
                        {
                            Text = "not bold but blue ",
                            ClickableTextColor = Color.Blue,
                            ClickableTextClickCommand = new Command<string>(HandleClickableLabelClick),
                            ClickableTextParamenter = "not bold but blue was clicked."
                        },
                        new ClickableText
                        {
                            Text = "and ",
                            IsClickable = false
                        },
                        new ClickableText
                        {
                            Text = "normal ",
                            ClickableTextColor = Color.Red,
                            ClickableTextClickCommand = new Command<string>(HandleClickableLabelClick),
                            ClickableTextParamenter = "normal  was clicked."
                        },
                        new ClickableText
                        {
                            Text = "with text.",
                            IsClickable = false
                        },
                    },
                    FontSize = 15
                }
            };
        }
    }
    /// <summary>
    /// The message is not used; every click sets DataCheckerIsShowing to false.
    /// </summary>
    void HandleClickableLabelClick(string msg)
    {
        DataCheckerIsShowing = false;
    }

    #endregion
}
