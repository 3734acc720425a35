/*
 * Pairs a checkbox with an amount selector and relays settings to both children through mostly
 * write-only properties. Checkbox options are written into bindable properties on the checkbox
 * child, while amount-related options go to ckSelector. IsChargeAmountEnabled is a bindable
 * property whose change callback enables or disables the selector; when disabling, it sets the
 * selector's background to its BackgroundColorDisabled value. The focused border colour is applied
 * only while the selector is enabled.
 */
using System.Runtime.CompilerServices;

namespace BelviLix;
public partial class CheckboxWithAmount : ContentView
{
    /// <summary>
    /// This property is registered without a change callback, so setting AmountModel only stores
    /// the value.
    /// </summary>
    public static readonly BindableProperty AmountModelProperty =
        BindableProperty.Create(nameof(AmountModel),
            typeof(ChargeAmountViewModel),
            typeof(CheckboxWithAmount));

    /// <summary>
    /// The value is nullable and stays null until it is set.
    /// </summary>
    public static readonly BindableProperty MaxAmountProperty =
        BindableProperty.Create(nameof(MaxAmount),
            typeof(double?),
            typeof(CheckboxWithAmount),
            defaultValue: null);

    #region Public Props
    /// <summary>
    /// These four setters write into bindable properties declared on CheckboxMessageText and
    /// CheckboxWithText, applied to the checkbox child.
    /// </summary>
    public bool BooleanTrigger { set => checkbox.SetValue(CheckboxMessageText.IsBooleanTriggeredProperty, value); }
    public bool IsCheckerVisible { set => checkbox.SetValue(CheckboxMessageText.IsCheckerVisibleProperty, value); }
    public string CheckboxMessage { set => this.checkbox.SetValue(CheckboxMessageText.MessageProperty, value); }
    public Command ToggleCommand { set => this.checkbox.SetValue(CheckboxWithText.ToggleCommandProperty, value); }
    public ChargeAmountViewModel AmountModel {
        set => this.SetValue(AmountModelProperty, value);
    }
    public bool IsReadOnly
    {
        set
        {
            ckSelector.IsReadOnly = value;
        }
    }

    public double? MaxAmount
    {
        get => (double?)GetValue(MaxAmountProperty);
        set { SetValue(MaxAmountProperty, value); }
    }
    #endregion

    private Command amountClickCommand;
    public Command AmountClickCommand { set => amountClickCommand = value; }
    
    public Color BorderColorUnfocused 
    { 
        set { ckSelector.BackgroundColorDisabled = value; } 
    }
    public Color BorderColorFocused
    {
        set 
        { 
            // Skipped while the selector is disabled, so the disabled background set by the enable
            // callback is not overwritten.
            if (!ckSelector.IsEnabled)
                return;
            
            ckSelector.BackgroundColor= value; 
        } 
    }
    private bool isSLCheckerControlEnabled;
    public bool IsSLCheckerControlEnabled 
    {
        set {
            isSLCheckerControlEnabled = value;
        }
    }

    // ChargeAmountのchangeを制御
    private bool isChargeAmountEnabled = true;
    /// <summary>
    /// The callback fires only when the value changes, so the default of true leaves the selector
    /// as the layout defines it until false is assigned.
    /// </summary>
    public static readonly BindableProperty IsChargeAmountEnabledProperty =
        BindableProperty.Create(nameof(IsChargeAmountEnabled), // プロパティ名
            typeof(bool),                    // プロパティ型
            typeof(CheckboxWithAmount),         // このプロパティが所属するクラス
            defaultValue: true,              // デフォルト値
            propertyChanged: OnIsChargeAmountEnabledChanged); // 値が変わったときのデリゲート
    public bool IsChargeAmountEnabled                    // 本体公開部分（Xamlからアクセスされる）
    {
        set { SetValue(IsChargeAmountEnabledProperty, value); }
    }

    // 値が変わったときに動くデリゲートメソッド
    private static void OnIsChargeAmountEnabledChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var current = bindable as CheckboxWithAmount;
        // Ignores objects that are not a CheckboxWithAmount.
        if (current == null)
            return;

        var isEnabled = (bool)newValue;
        current.ckSelector.IsEnabled = isEnabled;
        if (!isEnabled)
            current.ckSelector.BackgroundColor = current.ckSelector.BackgroundColorDisabled;
    }

    // パスする値
    public ChargeAmount ChargeAmount
    {
        // Needs a non-null ChargeAmount, and a null Amount shows as empty text.
        set => ckSelector.Text = value.Amount.ToString();
    }

    #region Public Methods
    public CheckboxWithAmount()
    {
        this.InitializeComponent();
    }
    #endregion
}
