/*
 * Builds the payloads for templated emails. Each options class pairs a fixed template identifier
 * with a parameters object passed to its constructor, and inherits fixed service and user
 * identifiers from EmailBaseOptions. The parameter classes carry the sender, the recipients and
 * any template-specific fields. CustomSendPaymentRequestEmailTemplateParams joins its address
 * lists into single strings. EnrollWithPaymnetSiteTemplateParms keeps its recipients as a list.
 */
using System.Collections.Generic;

namespace BelviLix.Domain
{
    // 1) Template classes
    public class EmailBaseOptions
    {
        /// <summary>
        /// These expression-bodied properties have no setter, so every instance returns the same
        /// constants.
        /// </summary>
        public string service_id => "sendgrid";
        public string user_id => "YOUR_EMAIL_SERVICE_USER_ID";
    }

    /// <summary>
    /// Like the other options classes, this one exposes only a fixed template_id and a
    /// template_params object, set once by the constructor but publicly settable.
    /// </summary>
    public class WelcomeToBelvilixtEmailOptions : EmailBaseOptions
    {
        public string template_id => "welcometobelvilix";
        public EmailBaseTemplateParams template_params { set; get; }
        public WelcomeToBelvilixtEmailOptions(EmailBaseTemplateParams template_params)
        {
            this.template_params = template_params;
        }
    }

    public class CustomSendPaymentRequestEmailOptions : EmailBaseOptions
    {
        public string template_id => "customsendpaymentrequest";
        public CustomSendPaymentRequestEmailTemplateParams template_params { set; get; }
        public CustomSendPaymentRequestEmailOptions(CustomSendPaymentRequestEmailTemplateParams template_params)
        {
            this.template_params = template_params;
        }
    }

    public class EnrollWithPaymentSiteEmailOptions : EmailBaseOptions
    {
        public string template_id => "enrollwithpaymentsite";
        /// <summary>
        /// The parameters type does not derive from EmailBaseTemplateParams. It declares its own
        /// fromEmail and uses a List for toEmail.
        /// </summary>
        public EnrollWithPaymnetSiteTemplateParms template_params { set; get; }
        public EnrollWithPaymentSiteEmailOptions(EnrollWithPaymnetSiteTemplateParms template_params)
        {
            this.template_params = template_params;
        }
    }

    // 2) Template Params classes
    public class EmailBaseTemplateParams
    {
        public string fromEmail { set; get; }
        public string toEmail { set; get; }

    }

    public class CustomSendPaymentRequestEmailTemplateParams : EmailBaseTemplateParams
    {
        public string content { set; get; }
        public string fromCompany { set; get; }
        public string subject { set; get; }

        /// <summary>
        /// The argument order differs from the property order: content, subject, toEmail,
        /// fromEmail, then fromCompany. Positional callers must follow it.
        /// </summary>
        public CustomSendPaymentRequestEmailTemplateParams(string content, string subject, List<string> toEmail, List<string> fromEmail, string fromCompany)
        {
            this.content = content;
            this.subject = subject;
            // Both address lists are passed with ',' as the separator, and the results go into the
            // inherited string properties.
            this.toEmail = EmailExstension.ConvertEmailListToOneString(toEmail, ',');
            this.fromEmail = EmailExstension.ConvertEmailListToOneString(fromEmail, ',');
            this.fromCompany = fromCompany;
        }
    }

    public class EnrollWithPaymnetSiteTemplateParms
    {
        public string mid { set; get; }
        public string note { set; get; }
        public string dba { set; get; }
        public string setupFee { set; get; }
        public string monthlyFee { set; get; }
        public string fromEmail { set; get; }
        /// <summary>
        /// The recipients stay a List here, unlike the joined string in the custom payment-request
        /// parameters.
        /// </summary>
        public List<string> toEmail { set; get; }

        public EnrollWithPaymnetSiteTemplateParms(List<string> toEmail, string fromEmail, string mid, string note, string dba, string setupFee, string monthlyFee)
        {
            this.fromEmail = fromEmail;
            this.toEmail = toEmail;
            this.mid = mid;
            this.note = note;
            this.dba = dba;
            this.setupFee = setupFee;
            this.monthlyFee = monthlyFee;
        }
    }
}
