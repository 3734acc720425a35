/*
 * Holds the result of a Cognito authentication call, either the AuthFlowResponse or the exception,
 * with IsValid telling which; the private constructor leaves the Success and Failure factories as
 * the only way to build one.
 */
using System;
using Amazon.Extensions.CognitoAuthentication;

namespace BelviLix.Mobile.Data.Model
{
  public class AmazonCognitoTokenDto
  {
    public AuthFlowResponse AmazonResponse { get; }

    public bool IsValid { get; private set; }
    public Exception Error { get; private set; }

    private AmazonCognitoTokenDto(
       bool isValid, AuthFlowResponse response, Exception ex)
    {
      IsValid = isValid;
      AmazonResponse = response;
      Error = ex;
    }

    public static AmazonCognitoTokenDto Success(AuthFlowResponse amazonResponse)
    {
      // A null response becomes an invalid result whose Error is null.
      if (amazonResponse == null)
        return Failure(null);

      return new AmazonCognitoTokenDto(true, amazonResponse, null);
    }

    public static AmazonCognitoTokenDto Failure(Exception error)
    {
      return new AmazonCognitoTokenDto(false, null, error);
    }
  }
}
