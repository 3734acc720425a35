/*
 * Draws a horizontal scroll indicator for a bound scroll view. Setting BindedScrollView subscribes
 * to its Scrolled event and to Width changes of the view and its content, while the constructor
 * already watches the track's Width. Every Width change resizes the thumb from the visible
 * fraction and re-adds it as the only child of scrollBarThumbLayout, or hides the whole bar when
 * nothing overflows. Each scroll then shifts that first child along the track, and ThumbColor
 * changes recolor it.
 */
using System.Linq;
using System.Runtime.CompilerServices;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class CKScrollBar : CKFrame
    {
        /// <summary>
        /// Binded scroll view with scroll bar
        /// </summary>
        public CKScrollView BindedScrollView
        {
            get { return (CKScrollView)GetValue (BindedScrollViewProperty); }
            set { SetValue (BindedScrollViewProperty, value); }
        }

        /// <summary>
        /// The track color
        /// </summary>
        public Color TrackColor
        {
            get { return (Color)GetValue (TrackColorProperty); }
            set { SetValue (TrackColorProperty, value); }
        }

        /// <summary>
        /// The thumb color
        /// </summary>
        public Color ThumbColor
        {
            get { return (Color)GetValue (ThumbColorProperty); }
            set { SetValue (ThumbColorProperty, value); }
        }

        /// <summary>
        /// Created once in the constructor and reused; CalculateRatio puts this same instance back
        /// into the layout each time it runs.
        /// </summary>
        private CKFrame scrollBarThumb;

        /// <summary>
        /// Binded scroll view with scroll bar
        /// </summary>
        public readonly BindableProperty BindedScrollViewProperty = BindableProperty.Create ("BindedScrollView", typeof (CKScrollView), typeof (CKScrollBar), null, propertyChanged: (bindableElement, oldValue, newValue) =>
        {

        });

        /// <summary>
        /// The track color property
        /// </summary>
        public readonly BindableProperty TrackColorProperty = BindableProperty.Create ("TrackColor", typeof (Color), typeof (CKScrollBar), Colors.DefaultScrollBarTrackColor);

        /// <summary>
        /// The thumb color property
        /// </summary>
        public readonly BindableProperty ThumbColorProperty = BindableProperty.Create ("ThumbColor", typeof (Color), typeof (CKScrollBar), Colors.DefaultScrollBarThumbColor);

        public CKScrollBar ()
        {
            InitializeComponent ();

            scrollBarThumb = new CKFrame ();
            scrollBarThumb.BackgroundColor = ThumbColor;
            scrollBarThumb.CornerRadius = 4;

            // Track width feeds both the thumb size and the translation scale, so a change to it
            // must trigger a recomputation.
            scrollBarTrack.PropertyChanged += ElementPropertyChanged;
        }

        ~CKScrollBar ()
        {
            if (scrollBarTrack != null)
                scrollBarTrack.PropertyChanged -= ElementPropertyChanged;
            if (BindedScrollView != null)            
                BindedScrollView.PropertyChanged -= ElementPropertyChanged;
        }

        protected override void OnPropertyChanged ([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged (propertyName);

            switch (propertyName) {
            case nameof (BindedScrollView):
                {
                    if (BindedScrollView != null) {
                        BindedScrollView.PropertyChanged += ElementPropertyChanged;
                        BindedScrollView.Scrolled += BindedScrollView_Scrolled;

                        // Content is read once here, so only the content present when the view is
                        // bound reports its width changes.
                        var content = BindedScrollView?.Content;
                        if (content != null) {
                            content.PropertyChanged += ElementPropertyChanged;
                        }
                    }
                }
                break;
            case nameof (ThumbColor):
                ChangedThumbColor ();
                break;
            }
        }

        private void BindedScrollView_Scrolled (object sender, ScrolledEventArgs e)
        {
            if (scrollBarThumbLayout != null) {
                var scrollBarThumb = scrollBarThumbLayout.Children.FirstOrDefault ();
                if (scrollBarThumb != null) {
                    var content = BindedScrollView.Content;
                    // Maps the scroll range onto the thumb's travel range: with track 300, thumb
                    // 100, content 900 and view 300, the scale is 200 / 600 = 1/3, so ScrollX 600
                    // moves the thumb 200, flush with the track's end.
                    var formula = (scrollBarTrack.Width - scrollBarThumb.Width) / (content.Width - BindedScrollView.Width);
                    scrollBarThumb.TranslationX = formula * e.ScrollX;
                }
            }
        }

        private void CalculateRatio ()
        {
            // Starts at 1 so that a missing view or content falls into the hidden branch. With
            // view 300 and content 900 the ratio is 1/3 and the thumb gets 100 of a 300 track;
            // content no wider than the view gives 1 or more, and widths of -1 before layout give
            // a negative ratio or exactly 1, all of which hide the bar.
            double ratio = 1;
            if (BindedScrollView != null) {
                var content = BindedScrollView.Content;
                if (content != null)
                    ratio = BindedScrollView.Width / content.Width;

            }
            IsVisible = true;
            if (ratio > 0 && ratio < 1) {
                if (scrollBarThumbLayout != null) {                    
                    // Clearing first keeps the thumb the sole child, which the FirstOrDefault
                    // lookups in the scroll and color handlers rely on.
                    scrollBarThumbLayout.Children.Clear ();
                    // Height follows the bar's HeightRequest, not its laid-out height.
                    scrollBarThumbLayout.Children.Add (scrollBarThumb, new Rectangle (0, 0, scrollBarTrack.Width * ratio, HeightRequest));
                }
            } else {
                IsVisible = false;
            }
        }

        void ElementPropertyChanged (object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only Width matters; the same handler serves the track, the scroll view and its
            // content.
            if (e.PropertyName == WidthProperty.PropertyName) {
                CalculateRatio ();
            }
        }

        protected override void OnPropertyChanging ([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanging (propertyName);

            switch (propertyName) {
            // At this point ThumbColor still returns the old value; the matching OnPropertyChanged
            // case applies the new one.
            case nameof (ThumbColor):
                ChangedThumbColor ();
                break;
            }
        }

        private void ChangedThumbColor ()
        {
            if (scrollBarThumbLayout != null) {
                var scrollBarThumb = scrollBarThumbLayout.Children.FirstOrDefault ();
                if (scrollBarThumb != null) {
                    scrollBarThumb.BackgroundColor = ThumbColor;
                }
            }
        }
    }
}
