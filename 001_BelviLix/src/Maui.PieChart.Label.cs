/*
 * Holds label strings keyed by point, settable only through the write-only Texts property.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.Maui.Graphics;

class PieChartLabel
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    Dictionary<PointF, string> texts;

    public Dictionary<PointF, string> Texts { set => texts = value; }
}
