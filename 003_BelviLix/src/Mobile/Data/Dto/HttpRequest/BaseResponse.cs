/*
 * Common reply fields (reference number, result and error), virtual so subclasses can override
 * them.
 */
namespace BelviLix.Mobile.Data.Dto.HttpRequest
{
    public class BaseResponse: IBaseResponse
    {
        public virtual string RefNum { get; set; }
        public virtual string Result { get; set; }
        public virtual string Error { get; set; }
    }
}
