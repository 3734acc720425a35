// Stand-in for the Amazon Cognito client's wire layer (not served here): posts each action as JSON
// to the server stand-in at {BELVILIX_SERVER}cognito/{Action} and turns its
// {"__type","message"} failures into the exception of that name.
using System;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Amazon.CognitoIdentityProvider.Model;

namespace Amazon.CognitoIdentityProvider
{
    internal static class CognitoTransport
    {
        private static readonly HttpClient http = new HttpClient();

        public static async Task<JsonObject> PostAsync(string action, object body)
        {
            // The base address comes from BELVILIX_SERVER, and a missing value throws
            // InvalidOperationException, unlike the AWS SDK, which sends each action to the
            // regional Cognito endpoint set on its client.
            var server = Environment.GetEnvironmentVariable("BELVILIX_SERVER");
            if (string.IsNullOrEmpty(server))
                throw new InvalidOperationException("BELVILIX_SERVER is not set");
            if (!server.EndsWith("/"))
                server += "/";

            var content = new StringContent(JsonSerializer.Serialize(body), Encoding.UTF8, "application/json");
            // Each action is a single POST with no retry, whereas the AWS SDK by default retries
            // throttled and server-error requests before throwing.
            using var response = await http.PostAsync(server + "cognito/" + action, content).ConfigureAwait(false);
            var text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            var json = string.IsNullOrWhiteSpace(text) ? new JsonObject() : JsonNode.Parse(text) as JsonObject ?? new JsonObject();
            if (!response.IsSuccessStatusCode)
                throw CreateException(json["__type"]?.GetValue<string>(), json["message"]?.GetValue<string>() ?? response.ReasonPhrase);
            return json;
        }

        private static Exception CreateException(string type, string message)
        {
            switch (type)
            {
                case nameof(NotAuthorizedException): return new NotAuthorizedException(message);
                case nameof(UserNotFoundException): return new UserNotFoundException(message);
                case nameof(UserNotConfirmedException): return new UserNotConfirmedException(message);
                case nameof(CodeMismatchException): return new CodeMismatchException(message);
                case nameof(ExpiredCodeException): return new ExpiredCodeException(message);
                case nameof(UsernameExistsException): return new UsernameExistsException(message);
                case nameof(AliasExistsException): return new AliasExistsException(message);
                case nameof(InvalidPasswordException): return new InvalidPasswordException(message);
                case nameof(LimitExceededException): return new LimitExceededException(message);
                case nameof(InvalidParameterException): return new InvalidParameterException(message);
                case nameof(PasswordResetRequiredException): return new PasswordResetRequiredException(message);
                case nameof(TooManyFailedAttemptsException): return new TooManyFailedAttemptsException(message);
                case nameof(CodeDeliveryFailureException): return new CodeDeliveryFailureException(message);
                default: return new AmazonCognitoIdentityProviderException(message);
            }
        }

        public static AuthenticationResultType ReadAuthenticationResult(JsonObject json)
        {
            if (json["AuthenticationResult"] is not JsonObject result)
                return null;
            return new AuthenticationResultType
            {
                IdToken = result["IdToken"]?.GetValue<string>(),
                AccessToken = result["AccessToken"]?.GetValue<string>(),
                RefreshToken = result["RefreshToken"]?.GetValue<string>(),
                ExpiresIn = result["ExpiresIn"]?.GetValue<int>() ?? 0,
            };
        }
    }
}
