/*
 * Holds email data shapes: a template-params class whose recipient and template are both null, and
 * a request body pairing a template name, recipient and EmailTemplate settings.
 */
namespace BelviLix.Domain;


public class EmptyEmailTemplateParams : IEmailBaseTemplateParams
{
    public EmptyEmailTemplateParams()
    {
    }

    public string GetToEmail() => null;

    public EmailTemplate GetEmailTemplate() => null;
}

public class MessagingApiRequestBody
{
    public string? templateName;
    public string? to;
    public EmailTemplate? template;
}

public class EmailTemplate
{
    public string? name;
    public string? Subject;
    public string? CustomTemplate;
    public string? paymentSiteLink;
    public bool useMerchantLogo;
    public string? fromCompany;
}
