/*
 * Defines the transaction result DTO: CreateTransactionDtoBase holds authorization, batch, AVS and
 * CVV results, token, masked numbers, invoice, currency and related values, each in a private
 * field behind a set-only property. CreateTransactionDto adds nothing but the
 * INeedSourceGeneratorWithSTJ interface, so only that type carries the marker, and
 * CreateGIftBalanceTransactionDto builds on it.
 */
using System.Diagnostics;
using System.Text.Json;
using System.Text.Json.Serialization;
using BelviLix.Mobile.Data.Model;
namespace BelviLix.Common;

public class CreateTransactionDto : CreateTransactionDtoBase, INeedSourceGeneratorWithSTJ
{
}

/// <summary>
/// Properties have no getters, so values can be assigned from outside but only members of this
/// class can read the fields back.
/// </summary>
public class CreateTransactionDtoBase : BaseDto
{
    public string xExp 
    {
        set => exp = value;
    }
    

    /// <summary>
    /// The property shares its name with its type xDate, which C# allows; the same holds for
    /// xAvsResultCode.
    /// </summary>
    public xDate xDate {
        set => date = value;
    }

    public string xAuthCode {
        set => authCode = value;
    }

    public string xBatch {
        set => batch = value;
    }

    public xAvsResultCode xAvsResultCode {
        set => avsResultCode = value;
    }

    /// <summary>
    /// Both CleanString results use STJConverterCleanString, so System.Text.Json reads them through
    /// that converter rather than by default object binding.
    /// </summary>
    [JsonConverter(typeof(STJConverterCleanString))]
    public CleanString xAvsResult {
        set => avsResult = value;
    }

    public string xCvvResultCode  {
        set => cvvResultCode = value;
    }
    
    [JsonConverter(typeof(STJConverterCleanString))]
    public CleanString xCvvResult {
        set => cvvResult = value;
    }

    /// <summary>
    /// The authorized amount is kept as text, not a number, so it is stored exactly as supplied
    /// with no rounding or parsing.
    /// </summary>
    public string xAuthAmount {
        set => authAmount = value;
    }

    public string xToken  {
        set => token = value;
    }

    public string xMaskedCardNumber {
        set => maskedCardNumber = value;
    }

    public string xMaskedAccountNumber {
        set => maskedAccountNumber = value;
    }

    public string xCardType {
        set => cardType = value;
    }

    public string xAccountNumber {
        set => accountNumber = value;
    }

    public string xInvoice {
        set => invoice = value;
    }

    public string xName {
        set => name = value;
    }

    public string xCurrency {
        set => currency = value;
    }

    public string xEntryMethod {
        set => entryMethod = value;
    }

    public string xRefNumCurrent {
        set => refNumCurrent = value;
    } 

    /// <summary>
    /// These backing fields are hidden from debugger variable views, so the debugger lists none of
    /// them.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string exp;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private xDate date;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string authCode;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string batch;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private xAvsResultCode avsResultCode;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private CleanString avsResult;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string cvvResultCode;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private CleanString cvvResult;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string authAmount;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string token;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string maskedCardNumber;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string maskedAccountNumber;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string cardType;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string accountNumber;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string invoice;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string name;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string currency;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string entryMethod;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string refNumCurrent;
}
