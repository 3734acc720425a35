/*
 * Provides a section header grid whose name and left and right icon commands can be bound. Each
 * bindable property's change callback passes the new value to the matching CLR setter, which
 * writes it straight onto a child control, while the getters read the stored bindable value.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class SectionItem : CKGrid
    {
        public static readonly BindableProperty SectionNameProperty = BindableProperty.Create(nameof(SectionName), typeof(string), typeof(SectionItem), propertyChanged: (b, o, n) => ((SectionItem)b).SectionName = (string)n);
        public static readonly BindableProperty LeftIconCommandProperty = BindableProperty.Create(nameof(LeftIconCommand), typeof(Command), typeof(SectionItem), propertyChanged: (b, o, n) => ((SectionItem)b).LeftIconCommand = (Command)n);
        public static readonly BindableProperty RightIconCommandProperty = BindableProperty.Create(nameof(RightIconCommand), typeof(Command), typeof(SectionItem), propertyChanged: (b, o, n) => ((SectionItem)b).RightIconCommand = (Command)n);

        public string SectionName
        {
            get => (string)GetValue(SectionNameProperty);
            // Writes only the label; setting this in code leaves the stored bindable value, and
            // thus the getter, unchanged.
            set => sectionNameLabel.Text= value;
        }

        public Command LeftIconCommand
        {
            get => (Command)GetValue(LeftIconCommandProperty);
            set => leftIconCommandView.Command = value;
        }

        public Command RightIconCommand
        {
            get => (Command)GetValue(RightIconCommandProperty);
            set => rightIconCommandView.Command = value;
        }

        public SectionItem()
        {
            InitializeComponent();
        }
    }
}
