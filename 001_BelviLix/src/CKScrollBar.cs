/*
 * Draws a thumb over a track as a scroll indicator kept in step with a CKScrollView. Assigning
 * BindedScrollView subscribes to the view's Scrolled and PropertyChanged events and runs
 * CalculateRatio, which sets scrollThumbRatio. The thumb is then sized to the view's height times
 * that ratio, and the bar's HeightRequest is capped at ScrollBarViewHeight. Scrolling moves the
 * thumb by ScrollY times the ratio. A Height change on either the bar or the view repeats the
 * sizing.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace BelviLix;

public partial class CKScrollBar : CKFrame
{
    public CKScrollView BindedScrollView
    {
        // A null value throws at the first event subscription. Example: a view height of 500 with
        // ratio 0.2 gives a 100-high thumb and a bar HeightRequest of min(500,
        // ScrollBarViewHeight).
        set
        {
            this.bindedScrollView = value;
            CKScrollBar ckScrollBar = this;
            bindedScrollView.Scrolled += ckScrollBar.BindedScrollView_Scrolled;
            bindedScrollView.PropertyChanged += ckScrollBar.ElementPropertyChanged;
            this.CalculateRatio();
            this.scrollBarThumb.HeightRequest = bindedScrollView.Height * scrollThumbRatio;
            this.HeightRequest = this.bindedScrollView.Height <= this.ScrollBarViewHeight ? this.bindedScrollView.Height : this.ScrollBarViewHeight;
        }
    }

    public Color TrackColor
    {
        set
        {
            this.scrollBarTrack.BackgroundColor = value;
        }
    }

    public Color ThumbColor
    {
        get => this.scrollBarThumb.BackgroundColor;
        set
        {
            this.scrollBarThumb.BackgroundColor = value;
        }
    }

    public CKScrollBar()
    {
        // InitializeComponent creates scrollBarTrack from markup, so the track's requested height
        // can only be read as the default cap after this call.
        InitializeComponent();
        this.ScrollBarViewHeight = scrollBarTrack.HeightRequest;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        if (propertyName == "Height")
        {
            if (bindedScrollView != null)
            {
                this.CalculateRatio();
                this.scrollBarThumb.HeightRequest = bindedScrollView.Height * scrollThumbRatio;
                this.HeightRequest = this.bindedScrollView.Height <= this.ScrollBarViewHeight ? this.bindedScrollView.Height : this.ScrollBarViewHeight;
            }
            else
            {
                this.ScrollBarViewHeight = HeightRequest;
            }
        }
        else if (propertyName == "ThumbColor")
        {
            scrollBarThumb.BackgroundColor = ThumbColor;
        }

        base.OnPropertyChanged(propertyName);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void BindedScrollView_Scrolled(object sender, ScrolledEventArgs e)
    {
        // Example: a 500-high view over 1000 of content scrolls at most 500, which moves the thumb
        // 100 with ratio 0.2. The thumb then ends exactly at the bottom of the 200 usable units.
        this.scrollBarThumb.TranslationY = e.ScrollY * scrollThumbRatio;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CalculateRatio()
    {
        if (bindedScrollView != null)
        {
            Debug.WriteLine("Check1");
            // Example: a track HeightRequest of 220 leaves 200 usable units, and content of 1000
            // gives a ratio of 0.2. Content of 200 or less gives 0, which collapses the thumb to
            // zero height and keeps it at the top.
            var mainHeight = this.scrollBarTrack.HeightRequest - 20;
            var nestedHeight = bindedScrollView.ContentSize.Height;

            if (nestedHeight > mainHeight)
                this.scrollThumbRatio = mainHeight / nestedHeight;
            else
                this.scrollThumbRatio = 0;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ElementPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "Height")
        {
            this.CalculateRatio();
            this.scrollBarThumb.HeightRequest = bindedScrollView.Height * scrollThumbRatio;
            this.HeightRequest = this.bindedScrollView.Height <= this.ScrollBarViewHeight ? this.bindedScrollView.Height : this.ScrollBarViewHeight;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ChangedThumbColor()
    {
        this.scrollBarThumb.BackgroundColor = this.ThumbColor; 
    }
}
