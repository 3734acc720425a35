/*
 * Immutable record of one exception and the device it occurred on, with every field a string set
 * once by the constructor. Nothing is validated or defaulted, so a null argument stays null in its
 * matching property.
 */
namespace BelviLix.Common;

public class Rapid7ExceptionLogModel : INeedSourceGeneratorWithSTJ
{
    public Rapid7ExceptionLogModel(string errorType, string deviceManufacturer, string deviceModel, string deviceOSVersion, string exceptionName, string exceptionDateTime, string exceptionMessage, string exceptionStackTrace, string exceptionSource)
    {
        ErrorType = errorType;
        DeviceManufacturer = deviceManufacturer;
        DeviceModel = deviceModel;
        DeviceOSVersion = deviceOSVersion;
        ExceptionName = exceptionName;
        ExceptionDateTime = exceptionDateTime;
        ExceptionMessage = exceptionMessage;
        ExceptionStackTrace = exceptionStackTrace;
        ExceptionSource = exceptionSource;
    }

    public string ErrorType { get; }
    public string DeviceManufacturer { get; }
    public string DeviceModel { get; }
    public string DeviceOSVersion { get; }
    public string ExceptionName { get; }
    /// <summary>
    /// Kept as a string, so its date format is whatever the caller passed in.
    /// </summary>
    public string ExceptionDateTime { get; }
    public string ExceptionMessage { get; }
    public string ExceptionStackTrace { get; }
    public string ExceptionSource { get; }
}
