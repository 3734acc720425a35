/*
 * Pairs an email with a refresh token as two settable strings.
 */
namespace BelviLix.Common;

public class BiometricCredentialData : INeedSourceGeneratorWithSTJ
{
    public string Email { get; set; }
    public string RefreshToken { get; set; }
}
