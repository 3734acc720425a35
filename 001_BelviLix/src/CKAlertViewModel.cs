/*
 * Holds the title, message, button texts and optional async callbacks for a two-button alert
 * popup. Changing the title, message or negative text raises the matching visibility property, so
 * each section hides itself when it is empty.
 */
namespace BelviLix;

public class CKAlertViewModel : BaseViewModel
{
    private string _title = null!, _message = null!, _positiveButtonText = null!;
    public ActionAsync? ActionAfterPositiveButtonClicked;

    private string _negativeButtonText = null!;
    public ActionAsync? ActionAfterNegativeButtonClicked;

    public string Title { set { if (SetProperty(ref _title, value)) OnPropertyChanged(nameof(IsTitleVisible)); } }
    
    public bool IsTitleVisible => !string.IsNullOrWhiteSpace(_title);

    public string Message { set { if (SetProperty(ref _message, value)) OnPropertyChanged(nameof(IsMessageVisible)); } }
    
    public bool IsMessageVisible => !string.IsNullOrWhiteSpace(_message);

    public string PositiveButtonText { set => SetProperty(ref _positiveButtonText, value); }
    
    public string NegativeButtonText { set { if (SetProperty(ref _negativeButtonText, value)) OnPropertyChanged(nameof(IsNegativeButtonVisible)); } }
    
    /// <summary>
    /// Unlike the title and message, whitespace-only text still shows the negative button; only
    /// null or empty text hides it.
    /// </summary>
    public bool IsNegativeButtonVisible => !string.IsNullOrEmpty(_negativeButtonText);

    public CKAlertViewModel(string title, string message, string positiveButtonText, ActionAsync? actionAfterPositiveButtonClicked, string negativeButtonText, ActionAsync? actionAfterNegativeButtonClicked)
    {
        Title = title;
        Message = message;
        PositiveButtonText = positiveButtonText;
        NegativeButtonText = negativeButtonText;
        ActionAfterPositiveButtonClicked = actionAfterPositiveButtonClicked;
        ActionAfterNegativeButtonClicked = actionAfterNegativeButtonClicked;
    }
}
