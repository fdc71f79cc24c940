/*
 * Classifies pivot fields as dimension or measure, and lists source control kinds: a tree view and
 * four list boxes.
 */
namespace BriviRen.Report.Condition.Infrastructure
{
    public enum PivotType {
        Dimension,
        Measure
    }

    public enum SenderType
    {
        TreeView,
        ListBoxColumn,
        ListBoxRow,
        ListBoxMeasure,
        ListBoxFilter
    }
}
