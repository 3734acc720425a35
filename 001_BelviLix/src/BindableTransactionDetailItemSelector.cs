namespace BelviLix;
public class BindableTransactionDetailItem : BaseViewModel
{
    #region Constructors
    public BindableTransactionDetailItem(TransactionDetailItemType itemType = TransactionDetailItemType.Default)
    {
        _itemType = itemType;
    }
    #endregion
    #region Attributes
    readonly TransactionDetailItemType _itemType;
    string _itemName;
    string _itemValue;
    #endregion

    #region Properties
    public TransactionDetailItemType ItemType => _itemType;
    public string ItemName { set => SetProperty(ref _itemName, value); }
    public string ItemValue { set => SetProperty(ref _itemValue, value); }
    #endregion
}
public class BindableCardNumberTransactionDetailItem : BindableTransactionDetailItem
{
    BelviLix.Domain.CardType _cardType;
    public BelviLix.Domain.CardType CardType { set => SetProperty(ref _cardType, value); }
}
public class BindableAmountTransactionDetailItem : BindableTransactionDetailItem
{
    BadgeStatus _badgeStatus;
    string _badgeText;
    public BadgeStatus BadgeStatus { set => SetProperty(ref _badgeStatus, value); }
    public string BadgeText { set => SetProperty(ref _badgeText, value); }
}

public class BindableTransactionDetailItemSelector : DataTemplateSelector
{
    protected override DataTemplate OnSelectTemplate(
        object item,
        BindableObject container) =>
        item switch
        {
            BindableCardNumberTransactionDetailItem => new CardNumberTransactionDetailItemDataTemplate(),
            BindableAmountTransactionDetailItem => new AmountTransactionDetailItemDataTemplate(),
            _ => new DefaultTransactionDetailItemDataTemplate()
        };
}
