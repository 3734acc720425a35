/*
 * Tab title view with write-only Text, IsExpanded and ExpandCommand properties and an
 * expand/collapse handler taking one object argument.
 */
namespace BelviLix;

public partial class ExpandableTabTitleContentView : Microsoft.Maui.Controls.ContentView
{
	public string Text { set { } }
	public bool IsExpanded { set { } }
	public Microsoft.Maui.Controls.Command ExpandCommand { set { } }
	public ExpandableTabTitleContentView()
	{

	}

	private void HandleExpandingCollapsing(object obj)
	{

	}
}
