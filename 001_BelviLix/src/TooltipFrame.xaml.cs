/*
 * A borderless, transparent Frame that passes taps to a bindable Command or, failing that, to a
 * bindable Tapped handler, and keeps a flag that RevealCallback flips.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TooltipFrame : Frame
    {
        /// <summary>
        /// Typed as Command rather than ICommand, so only Command instances bind; the null default
        /// lets taps fall through to Tapped.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create("Command", typeof(Command), typeof(TooltipFrame), null);
        public Command Command
        {
            get { return (Command)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public static readonly BindableProperty TappedProperty = BindableProperty.Create("Tapped", typeof(EventHandler), typeof(TooltipFrame), null);
        public EventHandler Tapped
        {
            get { return (EventHandler)GetValue(TappedProperty); }
            set { SetValue(TappedProperty, value); }
        }

        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create("CommandParameter", typeof(object), typeof(TooltipFrame), null);
        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        /// <summary>
        /// The label the page shows this tooltip's message in.
        /// </summary>
        public Label TooltipMessage { get; set; }

        /// <summary>
        /// Whether the tooltip's message is to show on the next tap; showing it turns that off.
        /// </summary>
        public bool ShouldShow { get; set; } = true;

        /// <summary>
        /// Flips rather than sets, so each call reverses the last state: true becomes false, and a
        /// second call restores true.
        /// </summary>
        public void RevealCallback() => ShouldShow = !ShouldShow;

        public TooltipFrame()
        {
            InitializeComponent();

            // Set after InitializeComponent, so these override any shadow, colour or spacing
            // applied there, leaving only the content visible.
            HasShadow = false;
            BackgroundColor = Color.Transparent;
            Margin = 0;
            Padding = 0;
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Command wins: when one is bound, Tapped is ignored even if set; with neither set,
            // the tap does nothing.
            if (Command != null)
            {
                Command.Execute(CommandParameter);
            }
            else if (Tapped != null)
            {
                Tapped(sender, e);
            }
        }
    }
}
