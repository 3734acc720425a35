namespace BelviLix.Common
{
    /// <summary>The platform's serializer of transaction args (the app's and the SDK's iOS ones have no members yet).</summary>
    public interface IBaseTransactionArgsSerializer
    {
    }
}
