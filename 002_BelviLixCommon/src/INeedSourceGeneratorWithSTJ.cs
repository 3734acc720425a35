namespace BelviLix.Common
{
    /// <summary>
    /// Marks a type that System.Text.Json serializes.
    /// </summary>
    public interface INeedSourceGeneratorWithSTJ
    {
    }
}
