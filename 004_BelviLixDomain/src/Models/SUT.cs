using System;

namespace BelviLix.Domain.Models
{
    /// <summary>
    /// SUT token
    /// </summary>
    public class SUT 
    {
        /// <summary>
        /// Gets SUT token
        /// </summary>
        public string Value { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SUT"/> class.
        /// </summary>
        /// <param name="_sut">The string SUT token.</param>
        /// <exception cref="ArgumentNullException">_sut</exception>
        public SUT(string _sut)
        {
            // Blank or null tokens are rejected at construction, so Value is never blank.
            BelviLix.Data.Guard.IsNullOrWhiteSpace(_sut);
            this.Value = _sut;
        }
    }
}
