/*
 * Holds software name and version as readonly fields, assignable only during construction.
 */
namespace BelviLix.Common;

public class BaseMerchantRequestDto
{
    public readonly string SoftwareName;
    public readonly string SoftwareVersion;
}
