/*
 * Bindable items for transaction-detail rows and a selector that picks a data template for each
 * row. Every item has a read-only ItemType plus a name and value set through SetProperty; one
 * subclass adds a card type, another a badge status and text. The selector matches card-number and
 * amount items by runtime type and sends every other object, null included, to the default
 * template.
 */
namespace BelviLix;
public class BindableTransactionDetailItem : BaseViewModel
{
    #region Constructors
    /// <summary>
    /// The subclasses declare no constructor, so they always get the Default item type.
    /// </summary>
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
    public string ItemName { get => _itemName; set => SetProperty(ref _itemName, value); }
    public string ItemValue { get => _itemValue; set => SetProperty(ref _itemValue, value); }
    #endregion
}
public class BindableCardNumberTransactionDetailItem : BindableTransactionDetailItem
{
    BelviLix.Domain.CardType _cardType;
    public BelviLix.Domain.CardType CardType { get => _cardType; set => SetProperty(ref _cardType, value); }
}
public class BindableAmountTransactionDetailItem : BindableTransactionDetailItem
{
    BadgeStatus _badgeStatus;
    string _badgeText;
    public BadgeStatus BadgeStatus { get => _badgeStatus; set => SetProperty(ref _badgeStatus, value); }
    public string BadgeText { get => _badgeText; set => SetProperty(ref _badgeText, value); }
}

public class BindableTransactionDetailItemSelector : DataTemplateSelector
{
    /// <summary>
    /// Each template is created once per selector and reused for every item it matches.
    /// </summary>
    readonly DataTemplate _cardNumberTemplate = new CardNumberTransactionDetailItemDataTemplate();
    readonly DataTemplate _amountTemplate = new AmountTransactionDetailItemDataTemplate();
    readonly DataTemplate _defaultTemplate = new DefaultTransactionDetailItemDataTemplate();

    protected override DataTemplate OnSelectTemplate(
        object item,
        BindableObject container) =>
        item switch
        {
            BindableCardNumberTransactionDetailItem => _cardNumberTemplate,
            BindableAmountTransactionDetailItem => _amountTemplate,
            _ => _defaultTemplate
        };
}
