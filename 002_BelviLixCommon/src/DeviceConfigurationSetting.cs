/*
 * Maps each transaction method to an enabled flag, starting null, plus an optional default method.
 */
namespace BelviLix.Common;

public class DeviceConfigurationSetting : INeedSourceGeneratorWithSTJ
{
    public Dictionary<TransactionMethodType, bool> EnabledTransactionMethods { get; set; } = null;
    public TransactionMethodType? DefaultTransactionMethod { get; set; }
}
