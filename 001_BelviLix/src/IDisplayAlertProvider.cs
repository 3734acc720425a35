/*
 * Alert contract; the two-button overload returns a bool that tells which button was pressed.
 */
using System.Threading.Tasks;

namespace BelviLix
{
    public interface IDisplayAlertProvider
    {
        Task DisplayAlert(string title, string message, string okText);
        Task<bool> DisplayAlert(string title, string message, string okText, string cancelText);
    }
}
