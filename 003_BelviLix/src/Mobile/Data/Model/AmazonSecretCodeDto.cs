/*
 * Holds the outcome of fetching a secret code, either the code or the exception, with IsValid
 * telling which; only the Success and Failure factories can build one.
 */
using System;
using Amazon.Extensions.CognitoAuthentication;

namespace BelviLix.Mobile.Data.Model
{
  public class AmazonSecretCodeDto
  {
    public string SecretCode { get; }

    public bool IsValid { get; private set; }
    public Exception Error { get; private set; }

    private AmazonSecretCodeDto(
       bool isValid, string secretCode, Exception ex)
    {
      IsValid = isValid;
      SecretCode = secretCode;
      Error = ex;
    }

    public static AmazonSecretCodeDto Success(string secretCode)
    {
      // Null, empty or whitespace codes give an invalid result whose Error is null.
      if (string.IsNullOrWhiteSpace(secretCode))
        return Failure(null);

      return new AmazonSecretCodeDto(true, secretCode, null);
    }

    public static AmazonSecretCodeDto Failure(Exception error)
    {
      return new AmazonSecretCodeDto(false, null, error);
    }
  }
}
