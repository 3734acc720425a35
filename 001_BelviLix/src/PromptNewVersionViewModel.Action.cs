using BelviLix.Mobile.Business.Prompts;

namespace BelviLix
{
    public partial class PromptNewVersionViewModel
    {
        /// <summary>
        /// What the user chose in the prompt; None until they choose.
        /// </summary>
        public NewVersionPromptAction PopupPromptAction { get; private set; }
    }
}

namespace BelviLix.Mobile.Business.Prompts
{
    public enum NewVersionPromptAction
    {
        None,
        UpdateNewVersion
    }
}
