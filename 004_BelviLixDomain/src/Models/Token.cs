using System.Linq;

namespace BelviLix.Domain.Models
{
    /// <summary>
    /// Represent a token of payment
    /// </summary>
    public class Token 
    {
        /// <summary>
        /// Gets token in string format
        /// </summary>
        public string Value { get; }

        /// <summary>
        /// Create an instance of tokent from string
        /// </summary>
        /// <param name="stringToken">Initialize token with specific value</param>
        public Token(string stringToken)
        {
            // The implicit conversion from string goes through this guard, so assigning a blank
            // string to a Token throws.
            BelviLix.Data.Guard.IsNullOrWhiteSpace(stringToken);
            this.Value = stringToken;
        }

        /// <summary>
        /// Cast a token as string object
        /// </summary>
        public static implicit operator string(Token t) => t.Value;

        /// <summary>
        /// Cast a string as token
        /// </summary>
        public static implicit operator Token(string val) => new Token(val);
    }
}
