namespace BelviLix
{
	/// <summary>
	/// A label told in phrases (the controls test page builds them): each phrase's text, colour and,
	/// when clickable, the command its tap runs with its parameter.
	/// </summary>
	public partial class ClickableLabelBindableItem
	{
		public bool IsTextBold { get; set; }
		public ObservableCollectionFast<ClickableText> LabelPhrases { get; set; }
		public double FontSize { get; set; }
	}

	public class ClickableText
	{
		public string Text { get; set; }
		public bool IsClickable { get; set; } = true;
		public Color ClickableTextColor { get; set; }
		public Color NotClickableTextColor { get; set; }
		public Command<string> ClickableTextClickCommand { get; set; }
		public string ClickableTextParamenter { get; set; }
	}
}
