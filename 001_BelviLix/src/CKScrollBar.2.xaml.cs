using BelviLix.Resx;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class CKScrollBar : CKFrame
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CKScrollBar" /> class.
        /// </summary>
        public CKScrollBar()
        {
            // Must run before any property setter, because TrackColor writes to _track, which only
            // exists once the markup is loaded.
            InitializeComponent();
        }
        /// <summary>
        /// Gets or sets the binded scroll view.
        /// </summary>
        /// <value>
        /// The binded scroll view.
        /// </value>
        public CKScrollView BindedScrollView { set
            {
                OnPropertyChanging(nameof(BindedScrollView));
                // Subscribes before storing the view; the previous view's Scrolled handler is
                // detached in OnPropertyChanging.
                value.Scrolled += BindedScrollView_Scrolled;
                _bindedScrollView = value;
                _bindedScrollView.PropertyChanged += ElementPropertyChanged;
                OnPropertyChanged(nameof(BindedScrollView));
            }
        }

        /// <summary>
        /// Gets or sets the color of the track.
        /// </summary>
        /// <value>
        /// The color of the track.
        /// </value>
        public Color TrackColor { set { _track.Color = value; } }

        /// <summary>
        /// Gets or sets the color of the thumb.
        /// </summary>
        /// <value>
        /// The color of the thumb.
        /// </value>
        public Color ThumbColor { set { _initializedThumbColor = value; } }

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected override void OnPropertyChanged(
            [CallerMemberName] string propertyName = null)
        {
            // The ratio is only recalculated when the bound scroll view itself changes; later
            // height changes go through ElementPropertyChanged.
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(BindedScrollView))
                CalculateRatio();
        }

        /// <summary>
        /// Handles the Scrolled event of the _bindedScrollView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ScrolledEventArgs" /> instance containing the event data.</param>
        private void BindedScrollView_Scrolled(object sender, ScrolledEventArgs e)
        {
            // Marshalled to the main thread because it moves the thumb, and the previous and
            // current offsets are updated before the suspend check so they stay current even when
            // one event is skipped.
            Device.BeginInvokeOnMainThread(() =>
            {
                _prevY = _currentY;
                _currentY = e.ScrollY;
                // A suspended state swallows exactly one scroll event and then clears itself.
                if (_isSuspentedScrollHandling)
                    _isSuspentedScrollHandling = false;
                else
                {
                    // Thumb offset is the scroll offset scaled by the ratio; for example a ratio
                    // of 0.25 and ScrollY 400 puts the thumb 100 units down.
                    _thumb.TranslationY = (_ratio * e.ScrollY);
                }
            });
        }

        /// <summary>
        /// Calculates the ratio.
        /// </summary>
        private void CalculateRatio()
        {
            // diff is the part of the content that does not fit in the bar's height; it is zero or
            // negative when everything fits.
            var diff = _bindedScrollView.ContentSize.Height - this.Height;
            var relativeDiff = diff / (_bindedScrollView.ContentSize.Height / this.Height);
            // Track height scales content height by bar height over viewport height; for example
            // content 2000, viewport 500 and bar 500 give a track of 2000.
            _track.HeightRequest = _bindedScrollView.ContentSize.Height / (_bindedScrollView.Height / this.Height);
            _thumb.HeightRequest = this.Height - relativeDiff;

            // Too small a thumb is clamped to MINIMUM_THUMB_SIZE and the ratio is recomputed so
            // the clamped thumb still reaches the bottom.
            if (_thumb.HeightRequest < MINIMUM_THUMB_SIZE)
            {
                _ratio = (this.Height - MINIMUM_THUMB_SIZE) / Math.Abs(diff);
                _thumb.HeightRequest = MINIMUM_THUMB_SIZE;
            }
            else if (_thumb.HeightRequest == this.Height)
                _ratio = 0f;
            else
                _ratio = (this.Height - _thumb.HeightRequest) / diff;
            // Applies the new ratio to the current offset at once so the thumb does not wait for
            // the next scroll event.
            _thumb.TranslationY = (_ratio * _bindedScrollView.ScrollY);
        }

        /// <summary>
        /// Elements the property changed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs" /> instance containing the event data.</param>
        private void ElementPropertyChanged(object sender,
            System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The sender is cast to ScrollView below; a sender of any other type would make that
            // cast null.
            if (sender == null)
                return;
            if (e.PropertyName == _heightStr)
            {
                // A viewport exactly as tall as the bar hides the bar and returns early, skipping
                // both the ratio and the thumb colour.
                if ((sender as ScrollView).Height == this.Height)
                {
                    this.IsVisible = false;
                    return;
                }
                else
                    CalculateRatio();

                // The thumb colour is applied once, on the first height change after being set,
                // then cleared so later changes leave it alone.
                if (_initializedThumbColor != null)
                    ChangedThumbColor();
            }
        }

        /// <summary>
        /// Called when [property changing].
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected override void OnPropertyChanging([CallerMemberName] string propertyName = null)
        {
            // Detaches the scroll handler before the old view is replaced; this runs only if a
            // view was already bound, as _bindedScrollView is dereferenced.
            if (propertyName == "BindedScrollView" && _bindedScrollView != null)
                _bindedScrollView.Scrolled -= BindedScrollView_Scrolled;
            base.OnPropertyChanging(propertyName);
        }

        /// <summary>
        /// Changeds the color of the thumb.
        /// </summary>
        private void ChangedThumbColor()
        {
            _thumbColor = _initializedThumbColor;
            _initializedThumbColor = null;
        }
    }
}
