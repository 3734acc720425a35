/*
 * Bundles access, refresh and id tokens with a creation timestamp, each fixed by the constructor
 * because setters are private.
 */
namespace BelviLix.Common;

public class UserTokens : INeedSourceGeneratorWithSTJ
{
    public UserTokens(string accessToken, string refreshToken, string idToken, int createdTimestamp)
    {
        AccessToken = accessToken;
        RefreshToken = refreshToken;
        IdToken = idToken;
        CreatedTimestamp = createdTimestamp;
    }

    public string AccessToken { get; private set; }
    public string RefreshToken { get; private set; }
    public string IdToken { get; private set; }
    /// <summary>
    /// An int, so its unit and epoch come from the caller.
    /// </summary>
    public int CreatedTimestamp { get; private set; }
}
