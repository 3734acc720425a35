/*
 * Shape whose write-only CornerRadius, PointerPosition and PointerShift setters store a backing
 * field and raise a change notification only when the new value differs. Its OnPropertyChanged
 * override derives stroke settings or the pointer shift before passing the name on to the base
 * Shape. A parent such as FloatingMenu pushes its padding in through OnParentPaddingChanged, which
 * only records it in _padding.
 */
using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls.Shapes;

namespace BelviLix;

public partial class CKRoundRectangleWithPointer : Shape, IShape
{
    CornerRadius _cornerRadius;
    CKPointerPosition _pointerPosition;
    double _pointerShift;
    Thickness _padding;

    public CKRoundRectangleWithPointer() : base() { }

    /// <summary>
	/// Sets the <see cref="CornerRadius"/> that determines the rounded corners of this shape.
	/// </summary>
	public CornerRadius CornerRadius
    {
        set
        {
            if (value != _cornerRadius)
            {
                _cornerRadius = value;
                OnPropertyChanged(nameof(CornerRadius));
            }
        }
    }

    public CKPointerPosition PointerPosition
    {
        set
        {
            if (value != _pointerPosition)
            {
                _pointerPosition = value;
                OnPropertyChanged(nameof(PointerPosition));
            }
        }
    }

    public double PointerShift
    {
        set
        {
            if (value != _pointerShift)
            {
                _pointerShift = value;
                OnPropertyChanged(nameof(PointerShift));
            }
        }
    }

    protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        if (propertyName == nameof(_cornerRadius))
        {
            // Caps the size at 7: StrokeThickness 3 gives a miter limit of 3 and a dash pattern of
            // [3, 3], while 10 gives [7, 7].
            var maxSize = Math.Min(StrokeThickness, 7);
            this.StrokeMiterLimit = (float)maxSize;
            this.StrokeDashPattern = [maxSize, maxSize];
        }
        else if(propertyName == nameof(_padding))
        {
            // Writes the field directly, so the pointer shift follows the left padding without a
            // PointerShift notification.
            _pointerShift = _padding.Left;
        }

        base.OnPropertyChanged(propertyName);
    }

    public void OnParentPaddingChanged(Thickness value)
    {
        _padding = value;
    }
}
