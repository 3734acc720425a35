/*
 * A numeric keypad that edits the Amount of a ChargeAmount handed in through
 * SetBindableChargeAmount. Each digit and dot key appends one character to the text of the current
 * amount. The result is kept only if it still reads as a number with at most two decimals, and the
 * parsed double is written back. The delete key drops the last character. Until a model is set,
 * every key is a no-op.
 */
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace BelviLix;

public partial class ChargeAmountKeyboard : CKGrid
{
    public ChargeAmountKeyboard ()
    {
        // The commands are assigned before InitializeComponent because these auto-properties raise
        // no change notification, so they must already hold values when the layout is built.
        this.Key_1_ClickCommand = new Command(() => this.AddCharToBindalbeText("1"));
        this.Key_2_ClickCommand = new Command(() => this.AddCharToBindalbeText("2"));
        this.Key_3_ClickCommand = new Command(() => this.AddCharToBindalbeText("3"));
        this.Key_4_ClickCommand = new Command(() => this.AddCharToBindalbeText("4"));
        this.Key_5_ClickCommand = new Command(() => this.AddCharToBindalbeText("5"));
        this.Key_6_ClickCommand = new Command(() => this.AddCharToBindalbeText("6"));
        this.Key_7_ClickCommand = new Command(() => this.AddCharToBindalbeText("7"));
        this.Key_8_ClickCommand = new Command(() => this.AddCharToBindalbeText("8"));
        this.Key_9_ClickCommand = new Command(() => this.AddCharToBindalbeText("9"));
        this.Key_0_ClickCommand = new Command(() => this.AddCharToBindalbeText("0"));
        this.Key_Dot_ClickCommand = new Command(() => this.AddCharToBindalbeText("."));
        this.Key_Del_ClickCommand = new Command(() => this.DeleteCharFromBindableText());
        this.InitializeComponent();
    }

    #region Public Props
    /// <summary>
    /// The new modifier hides same-named members inherited from CKGrid.
    /// </summary>
    new public Command Key_1_ClickCommand { get; private set; }
    new public Command Key_2_ClickCommand { get; private set; }
    new public Command Key_3_ClickCommand { get; private set; }
    new public Command Key_4_ClickCommand { get; private set; }
    new public Command Key_5_ClickCommand { get; private set; }
    new public Command Key_6_ClickCommand { get; private set; }
    new public Command Key_7_ClickCommand { get; private set; }
    new public Command Key_8_ClickCommand { get; private set; }
    new public Command Key_9_ClickCommand { get; private set; }
    new public Command Key_0_ClickCommand { get; private set; }
    new public Command Key_Dot_ClickCommand { get; private set; }
    new public Command Key_Del_ClickCommand { get; private set; }
    
    public Thickness KeyNumberMargin { set { keyNumberLbl.Margin = value; } }
    public double KeyFontSize {  set { keyNumberLbl.FontSize = value; } }
    #endregion

    #region Private Props
    private ChargeAmount BindableChargeAmount { set; get; }
    #endregion

    #region Public Methods
    public void SetBindableChargeAmount(ChargeAmount chargeAmount)
    {
        this.BindableChargeAmount = chargeAmount;
    }

    private void AddCharToBindalbeText(string value)
    {
        if (BindableChargeAmount != null)
        {
            var strChargeAmount = BindableChargeAmount.Amount.ToString();
            // A null Amount becomes an empty string, so a leading dot turns into "0.".
            if (string.IsNullOrEmpty(strChargeAmount) && value == ".")
                strChargeAmount += "0";

            var strAmount = strChargeAmount + value;
            // The pattern allows any digits, an optional dot, then up to two digits. With Amount
            // 12.5, key 3 gives "12.53" and is kept, while a further 4 gives "12.534" and is
            // ignored.
            string pat = @"^\d{0,}\.?\d{0,2}$";
            var isNumMatched = Regex.IsMatch(strAmount, pat);
            if (isNumMatched)
            {
                // This limit is tested on the amount before the new character is added.
                if (this.BindableChargeAmount.Amount != null && 
                    this.BindableChargeAmount.Amount > (double)CKResourceKeys.MAX_VALUE)
                {
                    return;
                }
                BindableChargeAmount.Amount = Convert.ToDouble(strAmount);
            }
        }
    }

    private void DeleteCharFromBindableText()
    {
        if (BindableChargeAmount != null)
        {
            // A null Amount compares false here, so null and zero amounts are left unchanged.
            if (BindableChargeAmount.Amount > 0)
            {
                var strAmount = BindableChargeAmount.Amount.ToString();
                Char[] charArray = strAmount.ToCharArray();

                // delete the last character (including the dot)
                string resultAmount = strAmount.Substring(0, charArray.Length - 1);
                // For example, 125 becomes "12" and then 12, and 7 becomes an empty string and
                // then 0.
                BindableChargeAmount.Amount = string.IsNullOrEmpty(resultAmount) ?
                    0 :
                    Convert.ToDouble(resultAmount);
            }
        }
    }
    #endregion
}
