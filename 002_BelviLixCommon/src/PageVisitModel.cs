/*
 * Metric model whose Type is always the fixed string Visit.
 */
namespace BelviLix.Common;

public class PageVisitModel : MetricBaseAbstractModel, INeedSourceGeneratorWithSTJ
{
    public override string Type => "Visit";
}
