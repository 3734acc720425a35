/*
 * Holds the access, refresh and id tokens with their creation time. The setters are private, so
 * values are fixed once the constructor succeeds.
 */
using BelviLix.Data;

namespace BelviLix.Mobile.Data
{
    public class UserTokens
    {
        public UserTokens(string accessToken, string refreshToken, string idToken, int createdTimestamp)
        {
            AccessToken = accessToken;
            RefreshToken = refreshToken;
            IdToken = idToken;
            CreatedTimestamp = createdTimestamp;
            // Throws NotSupportedException unless all three tokens are non-empty. The first clause
            // is true when the access or refresh token is null or empty. The properties are set
            // before the check, but a throwing constructor returns no object.
            Guard.ThrowIfTrue<System.NotSupportedException>(false == (!string.IsNullOrEmpty(AccessToken) && !string.IsNullOrEmpty(RefreshToken)) ||
                                                                   string.IsNullOrEmpty(IdToken), "Tokens must not be null");
        }

        public string AccessToken { get; private set; }
        public string RefreshToken { get; private set; }
        public string IdToken { get; private set; }
        public int CreatedTimestamp { get; private set; }
    }
}
