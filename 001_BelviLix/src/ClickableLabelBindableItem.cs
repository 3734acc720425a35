/*
 * Bindable item for a clickable label: a title, optional left and right icon names and a click
 * command, each exposed as a get-only property.
 */
namespace BelviLix
{
	public partial class ClickableLabelBindableItem : BaseViewModel
	{
		public ClickableLabelBindableItem(string title, Command clickCommand, string rightIcon = null, string leftIcon = null)
		{
		}

		public ClickableLabelBindableItem()
		{
		}

		public virtual string Title { get; }
		public string LeftIconName { get; }
		public virtual string RightIconName { get; }
		public virtual Command ClickCommand { get; }
	}
}
