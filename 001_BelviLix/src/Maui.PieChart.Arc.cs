/// <summary>
/// Empty class with no members; PieChartElement stores an instance in its arcs field.
/// </summary>
class PieChartArc
{
}
