/*
 * Holds the settings for sending email in xCore: two process-wide provider slots, a regex that
 * checks one or more comma-joined addresses, and EmailItem, a set-only container whose properties
 * mirror SendEmail's parameters. The private helpers each take an EmailItem together with a
 * System.Net.Mail MailMessage, so every helper gets both the item's values and the message under
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using static xCore.solvodexEmail;
using xCore;

namespace xCore
{
    namespace xEmail
    {
        public static class xEmail
        {
            /// <summary>
            /// Both provider slots are static, so one value is shared by every caller and thread in
            /// the process. Each slot keeps its type's default until code in this assembly assigns
            /// it.
            /// </summary>
            internal static Email_Provider Email_Provider_Primary;

            internal static Email_Provider Email_Provider_Failover;

            public const string EmailRegex_VB = @"^([a-zA-Z0-9!#$%&'*+/=?^_`{|}~-]+(\.[a-zA-Z0-9!#$%&'*+/=?^_`{|}~-]+)*@[a-zA-Z0-9-]+(\.[a-zA-Z0-9-]+)*(\.[a-zA-Z]{2,63})[,]?)+$";

            /// <summary>
            /// Every property has only a setter. The backing fields are private, so values written
            /// here can be read back only by code inside EmailItem itself.
            /// </summary>
            public class EmailItem
            {
                private string _ToCsv;
                private string _Subject;
                private string _Body;
                private string _FromAddress;
                private string _FromName;
                private string _CcCsv;
                private string _BccCsv;
                private string _AttachmentsPipeSeparated;
                private IDictionary<string, System.IO.Stream> _Attachments;
                /// <summary>
                /// On a new EmailItem this field starts as false, while SendEmail's isBodyHtml
                /// parameter defaults to true. Code that moves values between the two must set it
                /// explicitly.
                /// </summary>
                private bool _IsBodyHtml;
                private string _Footer;
                /// <summary>
                /// Stays 0 unless it is set, the same value SendEmail uses when its
                /// millisecondsTimeoutBeforeSending parameter is omitted.
                /// </summary>
                private int _MillisecondsTimeoutBeforeSending;
                private Exception _Ex;
                private string _EmailHeader;
                private string _DebugEmailFrom;
                private string _DebugEmailFromName;
                private string _DebugEmailTo;
                private string _DebugMessage;
                /// <summary>
                /// MailPriority.Normal is the enum's zero value, so an item whose priority is never
                /// set already holds Normal, the same as SendEmail's default.
                /// </summary>
                private MailPriority _EmailPriority;
                public string ToCsv
                {
                    set
                    {
                        _ToCsv = value;
                    }
                }

                public string Subject
                {
                    set
                    {
                        _Subject = value;
                    }
                }

                public string Body
                {
                    set
                    {
                        _Body = value;
                    }
                }

                public string FromAddress
                {
                    set
                    {
                        _FromAddress = value;
                    }
                }

                public string FromName
                {
                    set
                    {
                        _FromName = value;
                    }
                }

                public string CcCsv
                {
                    set
                    {
                        _CcCsv = value;
                    }
                }

                public string BccCsv
                {
                    set
                    {
                        _BccCsv = value;
                    }
                }

                public string AttachmentsPipeSeparated
                {
                    set
                    {
                        _AttachmentsPipeSeparated = value;
                    }
                }

                /// <summary>
                /// The stream dictionary is stored as given, so the item holds the caller's
                /// dictionary and its streams rather than a copy.
                /// </summary>
                public IDictionary<string, System.IO.Stream> Attachments
                {
                    set
                    {
                        _Attachments = value;
                    }
                }

                public bool IsBodyHtml
                {
                    set
                    {
                        _IsBodyHtml = value;
                    }
                }

                public string Footer
                {
                    set
                    {
                        _Footer = value;
                    }
                }

                public int MillisecondsTimeoutBeforeSending
                {
                    set
                    {
                        _MillisecondsTimeoutBeforeSending = value;
                    }
                }

                public Exception Ex
                {
                    set
                    {
                        _Ex = value;
                    }
                }

                public string EmailHeader
                {
                    set
                    {
                        _EmailHeader = value;
                    }
                }

                public string DebugEmailFrom
                {
                    set
                    {
                        _DebugEmailFrom = value;
                    }
                }

                public string DebugEmailFromName
                {
                    set
                    {
                        _DebugEmailFromName = value;
                    }
                }

                public string DebugEmailTo
                {
                    set
                    {
                        _DebugEmailTo = value;
                    }
                }

                public string DebugMessage
                {
                    set
                    {
                        _DebugMessage = value;
                    }
                }

                public MailPriority EmailPriority
                {
                    set
                    {
                        _EmailPriority = value;
                    }
                }
            }

            /// <summary>
            /// Each optional string parameter defaults to an empty string rather than null. The
            /// remaining defaults are isBodyHtml true, the timeout 0, exception null and priority
            /// Normal. A call that passes only toCsv, subject and body gets exactly these values.
            /// </summary>
            public static void SendEmail(string toCsv, string subject, string body, string fromAddress = "", string fromName = "", string ccCsv = "", string bccCsv = "", string attachmentsPipeSeparated = "", bool isBodyHtml = true, string debugMessage = "", string debugEmailTo = "", string debugEmailFrom = "", string debugEmailFromName = "", string footer = "", int millisecondsTimeoutBeforeSending = 0, Exception exception = null, string emailHeader = "", MailPriority emailPriority = MailPriority.Normal)
            {
            }

            private static void ValidateAndSetFromAddress(EmailItem email, MailMessage builder)
            {
            }

            private static void ValidateAndSetToAndCcAddress(EmailItem email, MailMessage builder)
            {
            }

            /// <summary>
            /// The item has two attachment sources, the pipe-separated string and the
            /// name-to-Stream dictionary. Each has its own helper below with the same parameters as
            /// this one, including maskedBody.
            /// </summary>
            private static void AddAttachments(EmailItem email, MailMessage builder, string maskedBody)
            {
            }

            private static void AddFileAttachments(EmailItem email, MailMessage builder, string maskedBody)
            {
            }

            private static void AddStreamAttachments(EmailItem email, MailMessage builder, string maskedBody)
            {
            }

            private static void SetHeaders(EmailItem email, MailMessage builder)
            {
            }
        }
    }
}
