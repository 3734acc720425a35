/*
 * Wraps a token string that is fixed at construction and read back unchanged through Value.
 */
namespace BelviLix.Common
{

    /// <summary>
    /// Represents an authentication token.
    /// </summary>
    public class Token
    {

        #region Fields

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly string _stringToken;

        #endregion

        #region Properties

        public string Value =>  _stringToken;

        #endregion

        /// <summary>
        /// Initializes token.
        /// </summary>
        public Token(string stringToken)
        {
            // The string is stored as given, with no check, so a null token stays null.
            _stringToken = stringToken;
        }

    }
}
