/*
 * Defines a Grid-based control whose text and click command are bindable properties, so a page can
 * set them through XAML bindings; the constructor loads the compiled XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SettingMenuItem : Grid
	{
		/// <summary>
		/// Both properties bind two-way by default; the text starts as an empty string and the
		/// command as null.
		/// </summary>
		public static readonly BindableProperty ItemTextProperty = BindableProperty.Create(nameof(ItemText), typeof(string), typeof(SettingMenuItem), string.Empty, BindingMode.TwoWay, null, null, null, null, null);
		public static readonly BindableProperty ItemClickCommandProperty = BindableProperty.Create(nameof(ItemClickCommand), typeof(Command), typeof(SettingMenuItem), null, BindingMode.TwoWay, null, null, null, null, null);

		public string ItemText
		{
			get => (string)GetValue(ItemTextProperty);
			set => SetValue(ItemTextProperty, value);
		}

		public Command ItemClickCommand
		{
			get => (Command)GetValue(ItemClickCommandProperty);
			set => SetValue(ItemClickCommandProperty, value);
		}

		public SettingMenuItem ()
		{
			InitializeComponent();
		}
	}
}
