namespace BelviLix.Domain
{
    // The newer keyed flow's base (001 BNTF.FLOW.cs) imports this class's members with `using static`; it uses none of them.
    public static class CommonTransaction
    {
    }
}
