namespace BelviLix.Mobile.Data.Model
{
    public static class CleanStringExtensions
    {
        /// <summary>True when the value holds no text: null, empty or white space only.</summary>
        public static bool HasWhiteSpace(this CleanString value) => string.IsNullOrWhiteSpace(value.Value);
    }
}
