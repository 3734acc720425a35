/*
 * Issues and checks RS256-signed JSON Web Tokens using one RSA key that OurRSAKey builds from
 * embedded PEM text. GenerateToken puts optional email and roles claims into a token with fixed
 * issuer and audience values and a lifetime in hours. ValidateToken checks the signature, issuer
 * and lifetime, picks a user name from the claims and compares it with the expected email. Both
 * directions call OurRSAKey afresh, so signing and verifying use the same key material.
 * ValidateToken reports an email mismatch or a bad signature as a message string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Security.Claims;
using Microsoft.IdentityModel.Tokens;
using System.IdentityModel.Tokens.Jwt;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using BC = Org.BouncyCastle;

namespace xCore
{
    public sealed class JwtHelper
    {
        public static string GenerateToken(string email,
                                           string roles = null,
                                           int validForHours = 720)
        {
            // Rejects zero and negative lifetimes before any token work; the default of 720 hours
            // gives a token good for 30 days.
            if (validForHours < 1)
            {
                throw new ArgumentException("Token validation must be 1 hour or greater. The value passed is " + validForHours);
            }
            var tokenHandler = new JwtSecurityTokenHandler();

            var now = DateTime.UtcNow;
            // NotBefore is set 30 ms before issue time, so a token checked straight after creation
            // is already inside its validity window; Expires is issue time plus validForHours,
            // e.g. 2 gives a token that lapses 2 hours after now.
            var securityTokenDescriptor = new SecurityTokenDescriptor()
            {
                Audience = "user",
                SigningCredentials = computeSigningCredentials(),
                Issuer = "issuer.example",
                IssuedAt = now,
                NotBefore = now.AddMilliseconds(-30),
                Expires = now.AddHours(validForHours)
            };
            // Claims are added only when non-null, so a token made with neither argument carries
            // just the registered fields set in the descriptor.
            securityTokenDescriptor.Claims = new Dictionary<string, object>();
            if (email != null) securityTokenDescriptor.Claims.Add("email", email);
            if (roles != null) securityTokenDescriptor.Claims.Add("roles", roles);

            SecurityToken plainToken = tokenHandler.CreateToken(securityTokenDescriptor);
            return tokenHandler.WriteToken(plainToken);
        }

        public static string ValidateToken(string token, string email)
        {
            var tokenHandler = new JwtSecurityTokenHandler();
            // Keeps the claim types as the token names them ("email", "roles"), which the lookups below match.
            tokenHandler.MapInboundClaims = false;
            // Issuer and lifetime are enforced here, the audience is not; the resolver hands back
            // a single-element key list built from OurRSAKey for every token it is asked about.
            var validationParameters = new TokenValidationParameters()
            {
                ValidateIssuer = true,
                ValidateLifetime = true,
                ValidateAudience = false,
                ValidateIssuerSigningKey = false,

                ValidIssuer = "issuer.example",
                ValidAudience = "user",
                IssuerSigningKeyResolver = ((s, securityToken, identifier, parameters) =>
                {
                    List<SecurityKey> keys = new List<SecurityKey>();
                    keys.Add(OurRSAKey());
                    return keys;
                })
            };

            try
            {
                SecurityToken finalToken = null;
                // Throws if the signature, issuer or lifetime check fails; only the
                // invalid-signature exception is caught below, so others such as an expired or
                // wrong-issuer token reach the caller as exceptions.
                var user = tokenHandler.ValidateToken(token, validationParameters, out finalToken);

                var claims_email = user.Claims.Where(c => c.Type == "email").ToList();
                var claims_roles = user.Claims.Where(c => c.Type == "roles").ToList();
                var claims_mail = user.Claims.Where(c => c.Type == "mail").ToList();
                var claims_mailnickname = user.Claims.Where(c => c.Type == "mailnickname").ToList();

                // go on to find email in the mail or email claims. if found assign to variable
                string username = null;
                // Later claims overwrite earlier ones, so the priority is mailnickname, mail,
                // email, roles. A token holding both email and roles reports the email value.
                if (claims_roles.Count > 0) username = claims_roles[0].Value;
                if (claims_email.Count > 0) username = claims_email[0].Value;
                if (claims_mail.Count > 0) username = claims_mail[0].Value;
                if (claims_mailnickname.Count > 0) username = claims_mailnickname[0].Value;

                // When email is given the chosen claim must match it ignoring case; a token with
                // none of the four claims leaves username null and fails this check. With email
                // null any token that passed validation is reported as valid, even one without
                // those claims.
                if (email != null && !string.Equals(username, email, StringComparison.OrdinalIgnoreCase))
                {
                    return "Invalid token. The token was not issued for " + email;
                }

                return "Valid login for " + username;
            }
            catch (SecurityTokenInvalidSignatureException ex)
            {
                // The returned message includes the full exception text, stack trace included.
                return "Invalid token. " + ex.ToString();
            }
        }

        /// <summary>
        /// Signs with RSA-SHA256 using the private RSA key from OurRSAKey.
        /// </summary>
        private static SigningCredentials computeSigningCredentials()
        {
            return new Microsoft.IdentityModel.Tokens.SigningCredentials(OurRSAKey(), Microsoft.IdentityModel.Tokens.SecurityAlgorithms.RsaSha256Signature);
        }

        /// <summary>
        /// Parses the PEM text with BouncyCastle, expects a full key pair, and converts its private
        /// CRT parameters to .NET RSAParameters; if the PEM does not hold an RSA key pair the casts
        /// throw InvalidCastException. A new key object is built on every call.
        /// </summary>
        private static Microsoft.IdentityModel.Tokens.RsaSecurityKey OurRSAKey()
        {
            string privateKey = "<RSA_PRIVATE_KEY_PEM>";
            var pemReader = new Org.BouncyCastle.OpenSsl.PemReader(new System.IO.StringReader(privateKey));
            var keyPair = (Org.BouncyCastle.Crypto.AsymmetricCipherKeyPair)pemReader.ReadObject();
            var rsaParameters = Org.BouncyCastle.Security.DotNetUtilities.ToRSAParameters((Org.BouncyCastle.Crypto.Parameters.RsaPrivateCrtKeyParameters)keyPair.Private);
            return new Microsoft.IdentityModel.Tokens.RsaSecurityKey(rsaParameters);
        }
    }
}
