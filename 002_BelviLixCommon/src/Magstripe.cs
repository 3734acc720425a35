namespace BelviLix.Common;

/// <summary>
/// Represents card magstripe value.
/// </summary>
public class Magstripe
{
    public string Value { get; }

    public Magstripe(string magstripe)
    {
        // Only null is rejected; an empty string is stored as given.
        Value = magstripe ?? throw new ArgumentNullException(nameof(magstripe));
    }
}
