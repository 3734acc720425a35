using BelviLix.Data;

namespace BelviLix.Domain.Models
{
    /// <summary>
    /// Container for Magstripe
    /// </summary>
    public class Magstripe
    {
        /// <summary>
        /// Gets the string value of current <see cref="Magstripe"/>
        /// </summary>
        public string Value { get; }

        /// <summary>
        /// Creates new instance of <see cref="Magstripe"/>
        /// </summary>
        /// <param name="magstripe">Raw value for magstripe</param>
        public Magstripe(string magstripe)
        {
            // Validates the raw value before storing it, so Value is expected to be non-blank.
            Guard.IsNullOrWhiteSpace(magstripe);

            Value = magstripe;
        }
    }
}
