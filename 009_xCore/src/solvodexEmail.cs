/*
 * Keeps process-wide email settings in public static fields. They are filled by one call to
 * solvodexEmailSettings, which also stores a primary and a failover provider in xEmail.xEmail's
 * static fields. Email_SettingsSet turns true only at the end of that call.
 */
using System.Diagnostics; //<DoNotObfuscate>
using System.Net.Mail;

namespace xCore
{
    public sealed class solvodexEmail
    {
        #region ForwardDeclarations
        /// <summary>
        /// Process-wide static values. They stay null until solvodexEmailSettings assigns them.
        /// </summary>
        public static string Email_Errors_To, Email_Errors_SubjectPrefix, Email_LongSQLQueries_To, Email_Global_BCC_To;
        public static string Email_DefaultFromAddress, Email_DefaultFromName;
        public static bool Email_SettingsSet = false;
        #endregion

        /// <summary>
        /// Connection details for one mail server. Port is kept as a string, and the constructor
        /// always sets EnableSsl to false.
        /// </summary>
        public struct Email_Provider
        {
            public Email_Provider(string setHost, string setPort, string setUserName, string setPassword)
            {
                this.Host = setHost;
                this.Port = setPort;
                this.UserName = setUserName;
                this.Password = setPassword;
                this.EnableSsl = false;
            }
            public string Host;
            public string Port;
            public string UserName;
            public string Password;
            public bool EnableSsl;
        }
        /// <summary>
        /// The failover provider defaults to default(Email_Provider), with null strings and
        /// EnableSsl false. enableSsl applies only to the primary provider.
        /// </summary>
        public static void solvodexEmailSettings(string host, string port, string username, string password, string defaultFromAddress, string defaultFromName, string errorsTo, string longSqlQueriesTo, string globalBccTo, Email_Provider failoverProvider = default, bool enableSsl = false)
        {
            solvodexEmail.Email_Errors_To = errorsTo;
            solvodexEmail.Email_LongSQLQueries_To = longSqlQueriesTo;
            solvodexEmail.Email_Global_BCC_To = globalBccTo;
            Email_DefaultFromAddress = defaultFromAddress;
            Email_DefaultFromName = defaultFromName;
            // The object initializer runs after the constructor, so it replaces the constructor's
            // false EnableSsl with enableSsl.
            xEmail.xEmail.Email_Provider_Primary = new Email_Provider(host, port, username, password) { EnableSsl = enableSsl };
            xEmail.xEmail.Email_Provider_Failover = failoverProvider;
            // The flag is set only after the providers, recipient and sender fields have been assigned.
            solvodexEmail.Email_SettingsSet = true;
        }
    }
}
