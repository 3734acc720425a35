namespace BelviLix;

/// <summary>
/// Label, value and checker type are fixed when the item is built. Only IsSelected changes, and
/// each change raises property notification.
/// </summary>
public class OptionsBindableItem : BaseViewModel
{
    #region PRIVATE FIELDS
    private readonly string _label;
    /// <summary>
    /// Consumers cast this according to CheckerType. For Date it is a HistoryDate or
    /// CustomDateFiltePayloadForPreviousPage; otherwise it is a string.
    /// </summary>
    private readonly object _value;
    private readonly CheckerType _checkerType;
    private bool _isSelected;
    #endregion

    #region PUBLIC FIELDS

    /// <summary>
    /// Checkbox Label Shown to user
    /// </summary>
    public string Label => _label;

    /// <summary>
    /// Value of the checked item used for checking
    /// </summary>
    public object Value => _value;

    /// <summary>
    /// Kind of checker used for this item
    /// </summary>
    public CheckerType CheckerType => _checkerType;

    /// <summary>
    /// Indicates if this item is currently selected
    /// </summary>
    public bool IsSelected
    {
        get => _isSelected;
        set => SetProperty(ref _isSelected, value);
    }

    #endregion

    #region PUBLIC CONSTRUCTORS

    public OptionsBindableItem(string label, object value, CheckerType checkerType, bool isSelected = false)
    {
        _label = label;
        _value = value;
        _checkerType = checkerType;
        // The field is set directly, so no change notification fires at construction.
        _isSelected = isSelected;
    }

    #endregion
}
