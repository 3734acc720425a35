using System.Collections.Generic;
using BelviLix.Common.ClearExtension;
using ElveTro;


namespace BelviLix.Common
{
    /// <summary>
    /// ValidKeys is get-only, so only a constructor of this class can assign it. CurrentKey changes
    /// only from inside the class.
    /// </summary>
    public class Principal : PrincipalSimple, INeedSourceGeneratorWithSTJ
    {
        /// <summary>
        /// valid api keys with tranform codes, set at authentication
        /// </summary>
        public ICollection<ValidAuthItem> ValidKeys { get; }
        /// <summary>
        /// Current api key user is using
        /// </summary>
        public ValidAuthItem CurrentKey { get; private set; }
      }
}
