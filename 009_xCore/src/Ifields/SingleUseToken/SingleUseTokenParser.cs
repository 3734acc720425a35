/*
 * Abstract base for token parsers: the constructor stores the raw token, and each subclass
 * supplies Parse and IsValidFormat.
 */
namespace xCore.Ifields.SingleUseToken;

public abstract class SingleUseTokenParser
{
    private string _Token;

    public abstract SingleUseToken Parse();

    protected string Token
    {
        set => this._Token = value;
    }

    protected abstract bool IsValidFormat(string tokenMetaData);

    public SingleUseTokenParser(string token) =>
        this.Token = token;
}
