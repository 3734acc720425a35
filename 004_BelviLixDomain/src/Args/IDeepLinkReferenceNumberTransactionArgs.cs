namespace BelviLix.Domain.Args
{
    /// <summary>
    /// A reference-number transaction asked for by a deep link, under the key it names.
    /// </summary>
    public interface IDeepLinkReferenceNumberTransactionArgs : IReferenceNumberTransactionArgs
    {
        string PrincipalxKey { get; set; }
    }
}
