using System.Threading.Tasks;

namespace BelviLix
{
    /// <summary>
    /// Finds the page the user is looking at.
    /// </summary>
    public interface INavigationService
    {
        Task<BindablePage> GetCurrentBindablePageAsync();
    }
}
