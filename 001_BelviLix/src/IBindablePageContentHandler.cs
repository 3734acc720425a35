using System;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// A view model that supplies the content of its page and swaps it, as a tab bar does.
    /// </summary>
    public interface IBindablePageContentHandler
    {
        /// <summary>
        /// Takes the page's callback for new content, and gives the first content through it.
        /// </summary>
        void GetAndSetInitialContent(Action<View> viewModel_OnNewContent);
    }
}
