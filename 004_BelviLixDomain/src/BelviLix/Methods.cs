namespace BelviLix
{
    /// <summary>
    /// The remote calls SendSMSService names when it reports a failed reply.
    /// </summary>
    public enum Methods
    {
        SendSMS
    }
}
