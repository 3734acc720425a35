using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using AutoMapper;


namespace BelviLix.Mobile.Data
{
  /// <summary>
  /// Helpers that read the gateway's single-letter xResult code on a parsed reply.
  /// </summary>
  public static class DtoExtensions
  {
    public static bool IsSuccess(this Dto.BaseDto dto)
    {
      return dto.xResult == "S";
    }

    public static bool IsApproved(this Dto.BaseDto dto)
    {
      return dto.xResult == "A";
    }

    /// <summary>
    /// Only "E" replies count as errors; code 99999 carries its own text in xError, any other code
    /// is looked up in ErrorHandler. If the lookup or the xError cleanup throws, a generic message
    /// is set and true is returned.
    /// </summary>
    public static bool IsError(this Dto.BaseDto dto, out string message)
    {
      if (dto.xResult != "E")
      {
        message = null;
        return false;
      }

      try
      {
        if (dto.xErrorCode == "99999")
        {
          message = dto.xError.Replace("+", " ").TrimEnd('.');
          return true;
        }

        var handlerMessage = ErrorHandler.Instance.First(e => e.Key.Equals(dto.xErrorCode));
        message = handlerMessage.Value;
        return true;

      }
      catch (Exception)
      {
        message = "An error occurred. Please contact customer support";
        return true;
      }
    }

    /// <summary>
    /// Same rules as IsError, applied to "D" (declined) replies.
    /// </summary>
    public static bool IsDeclined(this Dto.BaseDto dto, out string message)
    {
      if (dto.xResult != "D")
      {
        message = null;
        return false;
      }

      try
      {
        if (dto.xErrorCode == "99999")
        {
          message = dto.xError.Replace("+", " ").TrimEnd('.');
          return true;
        }

        var handlerMessage = ErrorHandler.Instance.First(e => e.Key.Equals(dto.xErrorCode));
        message = handlerMessage.Value;
        return true;

      }
      catch (Exception)
      {
        message = "An error occurred. Please contact customer support";
        return true;
      }
    }
  }
}
