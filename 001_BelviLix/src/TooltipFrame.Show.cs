namespace BelviLix
{
    public partial class TooltipFrame
    {
        /// <summary>
        /// Shows the message in the tooltip's message label.
        /// </summary>
        public void Show(string message)
        {
            TooltipMessage.Text = message;
            TooltipMessage.IsVisible = true;
        }
    }
}
