/*
 * Reference number, result and error fields shared by HTTP response DTOs.
 */
namespace BelviLix.Mobile.Data.Dto.HttpRequest
{
    public interface IBaseResponse
    {
        string RefNum { get; set; }

        string Result { get; set; }

        string Error { get; set; }
    }
}
