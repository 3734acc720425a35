/*
 * Scales to 0.9 while pressed and switches to BackgroundColorDisabled when its Command cannot
 * execute. Replacing Command unsubscribes the old command in PropertyChanging, then subscribes the
 * new one in PropertyChanged and refreshes the enabled look once. CanExecuteChangedHandler swaps
 * between the cached enabled colour and the disabled colour and turns the tap recognizer on or
 * off. The click handlers check that recognizer before reacting. Every property change also
 * resizes the rows and columns.
 */
using System;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class PlaceboButton : CKFrame
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(Command), typeof(PlaceboButton), null);

        /// <summary>
        /// When true, the button looks enabled and reacts to presses even if Command.CanExecute
        /// returns false.
        /// </summary>
        public bool AlwaysEnabled
        {
            set;
            get;
        }

        Color CachedBackgroundColor
        {
            set;
            get;
        }

        public string Text
        {
            get => InnerLabel.Text;
            set => InnerLabel.Text = value;
        }

        public double FontSize
        {
            set => InnerLabel.FontSize = value;
        }

        /// <summary>
        /// Called with null arguments when Command is replaced. On Android the enabled state is
        /// shown by the frame background; on other platforms it is shown by the label text colour,
        /// both using CachedBackgroundColor as the enabled colour, kept while the enabled look is
        /// shown.
        /// </summary>
        void CanExecuteChangedHandler(object sender, EventArgs a)
        {
            if (Command == null)
            {
                return;
            }

            // The colour is cached only while the enabled look is showing, so a second disabled
            // refresh cannot capture the disabled colour as the enabled one. For example, on
            // Android LightGreen is cached, replaced by LightGray, and then restored as
            // LightGreen.
            if (TapGestureRecognizer.IsEnabled)
            {
                CachedBackgroundColor = Device.RuntimePlatform == Device.Android ? BackgroundColor : InnerLabel.TextColor;
            }

            if (Command.CanExecute(null) || AlwaysEnabled)
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    BackgroundColor = CachedBackgroundColor;
                }
                else
                {
                    InnerLabel.TextColor = CachedBackgroundColor;
                }

                TapGestureRecognizer.IsEnabled = true;
            }
            else
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    BackgroundColor = BackgroundColorDisabled;
                }
                else
                {
                    InnerLabel.TextColor = BackgroundColorDisabled;
                }


                TapGestureRecognizer.IsEnabled = false;
            }
        }

        public PlaceboButton()
        {
            InitializeComponent();
            OnClickBegin = ClickBegin_Handler;
            OnClickEnd = ClickEndedCanceled_Handler;
            OnClickCanceled = ClickEndedCanceled_Handler;

            // The Android background is set here; CanExecuteChangedHandler keeps the background
            // shown while enabled as CachedBackgroundColor, which the enabled state restores.
            if (Device.RuntimePlatform == Device.Android)
            {
                BackgroundColor = Color.LightGreen;
            }

            PropertyChanged += PlaceboButton_PropertyChanged;
            PropertyChanging += PlaceboButton_PropertyChanging;
        }

        /// <summary>
        /// Runs on every property change. With three rows, the middle row is half the width and the
        /// outer rows split the remaining height equally, none below zero (before layout the size is
        /// -1). For example, width 100 and height 80 give rows of 15, 50 and 15.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (RowDefinitions.Count > 1)
            {
                RowDefinitions[1].Height = Math.Max(0, this.Width / 2);

                RowDefinitions[0].Height = Math.Max(0, (this.Height - RowDefinitions[1].Height.Value) / 2);
                RowDefinitions[2].Height = RowDefinitions[0].Height;
            }

            // Columns follow the same split by width: width 100 gives columns of 25, 50 and 25.
            // Indexes 0 to 2 are used as soon as more than one definition exists, so the layout
            // needs three.
            if (ColumnDefinitions.Count > 1)
            {
                ColumnDefinitions[1].Width = Math.Max(0, this.Width / 2);

                ColumnDefinitions[0].Width = Math.Max(0, (this.Width - ColumnDefinitions[1].Width.Value) / 2);
                ColumnDefinitions[2].Width = ColumnDefinitions[0].Width;
            }
        }

        /// <summary>
        /// A press is ignored while the recognizer is disabled. With no Command the button still
        /// scales down as feedback. With a Command that cannot run and AlwaysEnabled false, the
        /// recognizer is turned off without changing colours, and it stays off until a later
        /// CanExecuteChanged refresh turns it on.
        /// </summary>
        void ClickBegin_Handler(object sender, EventArgs a)
        {
            if (TapGestureRecognizer.IsEnabled == false)
            {
                return;
            }

            if (Command == null)
            {
                this.Scale = 0.9;
            }
            else
            {
                if (Command.CanExecute(null) || AlwaysEnabled)
                {
                    this.Scale = 0.9;
                }
                else
                {
                    if (TapGestureRecognizer.IsEnabled)
                    {
                        TapGestureRecognizer.IsEnabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Click end and cancel share this handler, so the scale returns to 1 either way.
        /// </summary>
        void ClickEndedCanceled_Handler(object sender, EventArgs a)
        {
            this.Scale = 1;
        }

        void PlaceboButton_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(Command)))
            {
                if (Command != null)
                {
                    Command.CanExecuteChanged += CanExecuteChangedHandler;
                }

                CanExecuteChangedHandler(null, null);
            }
        }

        /// <summary>
        /// Runs before Command changes, while the getter still returns the old command, so its
        /// handler is removed and the old command stops driving this button.
        /// </summary>
        void PlaceboButton_PropertyChanging(object sender, Xamarin.Forms.PropertyChangingEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(Command)))
            {
                if (Command != null)
                {
                    Command.CanExecuteChanged -= CanExecuteChangedHandler;
                }
            }
        }

        public Color BorderColorDisabled { set; get; } = Color.LightGray;
        public Color BackgroundColorDisabled { set; get; } = Color.LightGray;
        public Color TextColorDisabled { set; get; } = Color.Gray;

        public Color TextColor { get => InnerLabel.TextColor; set => InnerLabel.TextColor = value; }

        public Command Command
        {
            set => SetValue(CommandProperty, value);
            get => (Command)GetValue(CommandProperty);
        }
    }
}
