/*
 * Runs a page where the user types one value for a single history filter and applies it. The
 * constructor picks the page title from the filter type and points the back arrow at shell
 * navigation to "..". Applying an amount filter checks that the text parses as a decimal, saves it
 * with two decimals in secure storage under the filter type's name, and then sends it. Other
 * filter types send Value as typed and store nothing. In both cases the result goes out as a
 * FilterResultMessageModel through WeakReferenceMessenger.
 */
using BelviLix.Domain.Resources;
namespace BelviLix;

public partial class ApplyingFilterViewModel : BaseViewModel
{
    #region DATA

    #region Themed Data
    public FilterType FilterType { get; }
    #endregion

    #region Themed Data

    public string Title { get; }

    #endregion

    #region Editable Data

    public string Value
    {
        get => _value;
        set => SetProperty(ref _value, value);
    }

    public string Error
    {
        set => SetProperty(ref _error, value);
    }
    #endregion

    #endregion

    #region PRIVATE FIELDS
    private string _value;
    private string _error;
    private Command _applyClickCommand;
    #endregion

    #region PUBLIC CONSTRUCTORS
    public ApplyingFilterViewModel(FilterType type, object defaultValue = null)
    {
        FilterType = type;
        LeftIcon = MauiFontAwesomeFonts.ARROW_LEFT;
        LeftIconClick = BackClick_Handler;
        // The title is set only here; for any filter type not listed below it stays null.
        switch (type)
        {
            case FilterType.HistoryDateFilter:
                Title = AppResources.DateFilterTitle;
                break;
            case FilterType.HistorySearchFilter:
                Title = AppResources.SearchFilterTitle;
                break;
            case FilterType.HistoryTerminalFilter:
                Title = AppResources.TerminalFilterTitle;
                break;
            case FilterType.HistoryDeviceFilter:
                Title = AppResources.DeviceFilterTitle;
                break;
            case FilterType.HistoryStatusFilter:
                Title = AppResources.StatusFilterTitle;
                break;
            case FilterType.HistoryMethodFilter:
                Title = AppResources.MethodFilterTitle;
                break;
            case FilterType.HistoryCommandFilter:
                Title = AppResources.CommandFilterTitle;
                break;
            case FilterType.HistoryAmountFilter:
                Title = AppResources.AmountFilterTitle;
                break;
            default:
                break;
        }
    }
    #endregion

    #region PUBLIC PROPERTIES
    public override string LeftIcon { get; }
    public override EventHandler LeftIconClick { get; }
    /// <summary>
    /// The command is created the first time it is read and the same instance is returned
    /// afterwards.
    /// </summary>
    public Command ApplyClickCommand => _applyClickCommand ??= new Command(ApplyClickCommand_Execute);
    #endregion

    #region PRIVATE FUNCTIONS

    private async void BackClick_Handler(object sender, EventArgs e)
    {
        await Shell.Current.GoToAsync("..");
    }

    /// <summary>
    /// Adapts the Command's synchronous callback to the async apply flow; exceptions from
    /// ApplyClick are not caught here.
    /// </summary>
    private async void ApplyClickCommand_Execute()
    {
        await ApplyClick();
    }

    private async Task ApplyClick()
    {
        if (FilterType == FilterType.HistoryAmountFilter)
        {
            var value = decimal.Zero;
            // Parsing follows the current culture; input such as "abc" shows the error and returns
            // without storing, sending or leaving the page.
            if (!decimal.TryParse(Value, out value))
            {
                this.NotifyError(AppResources.AmountFilterError);
                return;
            }
            // "F2" gives 12.5 → "12.50" and 7 → "7.00"; the same string is stored under the key
            // "HistoryAmountFilter" and sent below, so the two always match.
            await Xamarin.Essentials.SecureStorage.SetAsync(FilterType.HistoryAmountFilter.ToString(), value.ToString("F2"));
            WeakReferenceMessenger.Default.Send(new FilterResultMessageModel
            {
                hasError = false,
                historyDateFilterResult = null,
                filterType = FilterType.HistoryAmountFilter,
                filterValue = value.ToString("F2")
            });
            await Shell.Current.GoToAsync("..");
            // This return keeps the amount path from also running the generic send below, which
            // would post a second message.
            return;
        }

        // For the other filter types the page is popped before the message is sent, and Value goes
        // out unchanged, even when null or empty.
        await Shell.Current.GoToAsync("..");
        WeakReferenceMessenger.Default.Send(new FilterResultMessageModel
        {
            hasError = false,
            historyDateFilterResult = null,
            filterType = FilterType,
            filterValue = Value
        });

    }
    #endregion
}
