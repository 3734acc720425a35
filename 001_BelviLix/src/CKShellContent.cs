/*
 * Shell content that carries a ModuleTag. The tag is fixed when the object is built and can be
 * read from anywhere.
 */
using BelviLix.Common;
using BelviLix.Domain.Models;
using BelviLix.Mobile.Common;
using BelviLix.Mobile.Data.Storage;
using CommunityToolkit.Maui.Views;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;
using static BelviLix.AbstractDynamicResultMenu;

namespace BelviLix
{
    public class CKShellContent : ShellContent
    {
        /// <summary>
        /// The setter is private and only the constructor assigns it, so the tag stays as given for
        /// the object's life.
        /// </summary>
        public ModuleTag ModuleTag { get; private set; }

        public CKShellContent(ModuleTag moduleTag) : base()
        {
            ModuleTag = moduleTag;
        }

    }
}
