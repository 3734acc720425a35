/*
 * Contract for email options that supply a template id and its parameters.
 */
namespace BelviLix.Domain
{
    public interface IEmailBaseOptions
    {
        string GetTemplateId();

        IEmailBaseTemplateParams GetTemplateParams();
    }
}
