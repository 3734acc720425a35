/*
 * Wraps a tappable selector label with an icon, a placeholder and a second, floating placeholder.
 * Most properties are write-only and push values straight into named child elements. Setting Text
 * raises a property change, and the override uses that change to switch from the empty-state
 * placeholder to the filled-state labels. Tapping does nothing while the control is disabled and
 * otherwise hides the keyboard.
 */
using System.Runtime.CompilerServices;

namespace BelviLix;

public partial class CKSelector3 : ContentView
{
	/// <summary>
	/// OnPropertyChanged with no argument reports "Text" through CallerMemberName, and that name
	/// triggers the placeholder switch in the override below.
	/// </summary>
	public string Text { set { this.lbl_text.Text = value; OnPropertyChanged(); } }
	public string Placeholder { set => this.lbl_placeholder.Text = value; }
	public string Icon
	{
		set => img_icon.Source = new FontImageSource {
			FontFamily = "FontAwesomeSolid",
			Glyph = value,
			Size = 16
		};
	}
	public Color IconColor { set => img_icon.ImageColor = value; }
	public double IconHeight { set => img_icon.HeightRequest = value; }
	public double IconWidth { set => img_icon.WidthRequest = value; }
	public Command ClickCommand { set {  gr.Command = value; } }
	public Color BackgroundColorDisabled { set => root.BackgroundColor = value; }
	public string SecondPlaceholder { set => SecondPlaceholderlbl.Text = value; }
	public Style FloatingEntryStyle { set => FloatinSecondPlaceholderlbl.Style = value; }
	public CKSelector3()
	{
		this.InitializeComponent();
	}

	protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
	{
		// DependencyPropertyのBindingだとWarningが出るので、手動で設定
		if (propertyName == "Text")
		{
			// first placeholder表示設定
			lbl_placeholder.IsVisible = string.IsNullOrEmpty(lbl_text.Text);
			// second placeholder表示設定
			SecondPlaceholderlbl.IsVisible = !string.IsNullOrEmpty(lbl_text.Text);
			FloatinSecondPlaceholderlbl.IsVisible = !string.IsNullOrEmpty(lbl_text.Text);
		}
		base.OnPropertyChanged(propertyName);
	}

	private void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
	{
		if (!IsEnabled)
			return;

		if (Platform.CurrentActivity != null)
			Platform.CurrentActivity.HideKeyboard();
	}

}
