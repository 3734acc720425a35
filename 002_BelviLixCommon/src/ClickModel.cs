/*
 * Metric model whose Type is always the fixed string Click.
 */
namespace BelviLix.Common;

public class ClickModel : MetricBaseAbstractModel, INeedSourceGeneratorWithSTJ
{
    public override string Type => "Click";
}
