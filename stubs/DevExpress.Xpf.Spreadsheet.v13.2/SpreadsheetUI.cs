// Stand-in for DevExpress.Xpf.Spreadsheet.v13.2, namespace DevExpress.Xpf.Spreadsheet.UI: the
// ribbon items of the spreadsheet screen (paper sizes, function menus). Compile-only.
using DevExpress.Xpf.Bars;

namespace DevExpress.Xpf.Spreadsheet.UI
{
    /// <summary>
    /// Empty here; the library's item lists paper sizes itself.
    /// </summary>
    public class PaperKindBarListItem : BarListItem
    {
    }

    public class InsertFinancialFunctionsBarSubItem : BarSubItem
    {
    }

    public class InsertLogicalFunctionsBarSubItem : BarSubItem
    {
    }

    public class InsertTextFunctionsBarSubItem : BarSubItem
    {
    }

    public class InsertDateAndTimeFunctionsBarSubItem : BarSubItem
    {
    }

    public class InsertLookupAndReferenceFunctionsBarSubItem : BarSubItem
    {
    }

    public class InsertMathAndTrigonometryFunctionsBarSubItem : BarSubItem
    {
    }

    public class InsertStatisticalFunctionsBarSubItem : BarSubItem
    {
    }

    public class InsertEngineeringFunctionsBarSubItem : BarSubItem
    {
    }

    public class InsertCubeFunctionsBarSubItem : BarSubItem
    {
    }

    public class InsertInformationFunctionsBarSubItem : BarSubItem
    {
    }

    public class InsertCompatibilityFunctionsBarSubItem : BarSubItem
    {
    }
}
