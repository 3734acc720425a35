/*
 * Shows an error message with one button, optionally with an awaited action to run after it
 * closes.
 */
using System.Threading.Tasks;

namespace BelviLix
{
    public interface IErrorPopup
    {
        Task DisplayAlert(string message, string buttonText);

        Task DisplayAlert(string message, string buttonText, ActionAfterClosePopupDelegate actionAfterClosePopup);
    }
}
