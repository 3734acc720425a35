/*
 * Contract for email template parameters: the recipient address and the template to use.
 */
namespace BelviLix.Domain
{
    public interface IEmailBaseTemplateParams
    {
        string GetToEmail();

        EmailTemplate GetEmailTemplate();
    }
}
