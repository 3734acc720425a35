using System.Runtime.CompilerServices;

namespace BelviLix;

/// <summary>
/// A Border placed by translation that forwards padding and pointer settings to a
/// CKRoundRectangleWithPointer stroke shape.
/// </summary>
public class FloatingMenu : Border, IPaddingElement
{
    public double VerticalShift { set => TranslationY = value; }
    public double HorizontalShift { set => TranslationX = value; }
    /// <summary>
    /// Ignored unless the stroke shape is a CKRoundRectangleWithPointer.
    /// </summary>
    public double PointerShift { set { if (StrokeShape is CKRoundRectangleWithPointer shape) shape.PointerShift = value; } }

    public FloatingMenu() : base() { }

    #region IPaddingElement

	public void OnPaddingPropertyChanged(Thickness oldValue, Thickness newValue)
	{
        // Equal old and new padding is not forwarded to the shape.
        if (oldValue != newValue)
            NotifyShapeOnPaddingPropertyChanged(newValue);
	}

    void NotifyShapeOnPaddingPropertyChanged(Thickness value)
    {
        // The pointer shape gets only the new padding. Other padding-aware shapes get the current
        // Padding as the old value.
        if (StrokeShape is CKRoundRectangleWithPointer ckRoundRectangleWithPointer)
        {
            ckRoundRectangleWithPointer.OnParentPaddingChanged(value);
        }
        else
        {
            if (StrokeShape is IPaddingElement paddingElement)
                paddingElement.OnPaddingPropertyChanged(Padding, value);
        }
    }

    #endregion

    #region Propterty Changed

    protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        if (propertyName == nameof(IsVisible))
        {
            if (IsVisible)
            {
                TryInvalidateMeasureParentOnInvisible_Android(propertyName);
            }
            else
            {
                // If this border in invisible state, invalidatemeasure don't update the size of the shadow,
                // because the shadow is invisible too. Remaining is the last shadow size
                // but invisible shadow don't send property change event (only visible items) and don't know the lasted size.
                TryInvalidateMeasure_Android();
            }
        }
        else if (propertyName == nameof(Padding))
        {
            // Padding changes also reach the shape from here, so a shape can be notified more than
            // once for one change.
            NotifyShapeOnPaddingPropertyChanged(Padding);
        }

        base.OnPropertyChanged(propertyName);
    }

    #region TryInvalidateMeasureParentOnInvisible_Android

    void TryInvalidateMeasureParentOnInvisible_Android(string propertyName)
    {
        if (propertyName == nameof(IsVisible))
        {
            TryInvalidateMeasure_Android();
        }
    }

    #endregion

    #region TranslatePopupToClickedView

    /// <summary>
    /// Places the menu by translation, not layout. For example, a view at (40, 120) gives
    /// HorizontalShift 40 and VerticalShift 120.
    /// </summary>
    internal void TranslatePopupToClickedView(View clickedView)
    {
        /// If we directly use <paramref name="clickedView.Frame"/> Width and Height. The values can't get actual size on Android.
        /// It will be fail when we change the margin after calculating in most cases.
        /// Using <paramref name="clickedView.Width"/> and <paramref name="clickedView.Height"/> is better.
        Rect viewFrame = new(clickedView.Frame.Location, new Size(clickedView.Width, clickedView.Height));

        HorizontalShift = viewFrame.Left;
        VerticalShift = viewFrame.Top;
    }

    #endregion

    #region InvalidateMeasure

    void TryInvalidateMeasure_Android()
    {
        // Measure is invalidated only while visible.
        if (IsVisible)
        {
            InvalidateMeasure();
        }
    }

    #endregion

    #region SetShapePointerPosition

    void SetShapePointerPosition(CKPointerPosition pointerPosition)
    {
        if (StrokeShape is CKRoundRectangleWithPointer shape)
        {
            shape.PointerPosition = pointerPosition;
        }
    }

    #endregion

    #endregion
}
