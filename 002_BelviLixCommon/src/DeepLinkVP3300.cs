/*
 * Models a VP3300 reader identity as a fixed prefix followed by an integer serial number, built
 * either from the number or by parsing a device name. The static strings describe the expected
 * name format for validation messages.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace BelviLix.Common;

public class DeepLinkVP3300
{
    private const string Prefix = "IDTECH-VP3300-";
    
    // Property to get the name
    public string? Name { get; }
    
    // Expected VALUE for DeviceName Property Validation
    public static string ValidationValueExpectedFormat { get; } = GetValidationValueExpectedFormat();
    public static string ValidationValueSerialNumberPart { get; } = GetValidationValueSerialNumberPart();
   
    // Property to get the serial number
    private int SerialNumber { get; }

    // Private constructor from Serial Number (int)
    private DeepLinkVP3300(int serialNumber)
    {
        SerialNumber = serialNumber;
        // Name is rebuilt from the int, so serial 42 gives "IDTECH-VP3300-42".
        Name = $"{Prefix}{serialNumber}";
    }

    // Private constructor from device name string
    private DeepLinkVP3300([DisallowNull]string deviceName)
    {
        // Contains, not StartsWith, so text before the prefix is accepted and ignored.
        if (string.IsNullOrEmpty(deviceName) || !deviceName.Contains(Prefix))
        {
            throw new ArgumentException($"Device name must contain the prefix '{Prefix}'");
        }

        // Element 1 is the text after the first prefix occurrence, e.g. "IDTECH-VP3300-123" yields
        // "123".
        var serialNumberPart = deviceName.Split(new[] { Prefix }, StringSplitOptions.None)[1];
        // Default integer parsing allows a sign and surrounding whitespace; values outside int
        // range fail here.
        if (!int.TryParse(serialNumberPart, out var serialNumber))
        {
            throw new ArgumentException($"The part after '{Prefix}' must be a valid integer");
        }

        SerialNumber = serialNumber;
        // The original string is kept, so "IDTECH-VP3300-007" keeps its zeros while SerialNumber
        // is 7.
        Name = deviceName;
    }
    
    private static string GetValidationValueExpectedFormat()
    {
        return $"{Prefix}[ID DIGITS]";
    }  

    private static string GetValidationValueSerialNumberPart()
    {
        return "[ID DIGITS]";
    }
}
