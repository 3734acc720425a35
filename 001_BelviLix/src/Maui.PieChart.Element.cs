/*
 * Groups a pie chart's arc and label objects with a center point and radius. All are write-only
 * setters, so outside code can assign them but not read them back.
 */
using System.Diagnostics;
using Microsoft.Maui.Graphics;

class PieChartElement
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	PieChartArc arcs;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	PieChartLabel labels;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	PointF center;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	float radius;

	public PieChartArc Arcs { set => arcs = value; }
	public PieChartLabel Labels { set => labels = value; }
	public PointF Center { set => center = value; }
	public float Radius { set => radius = value; }
}
