// Stand-in for DevExpress.Xpf.Office.v13.2, namespace DevExpress.Xpf.Office.UI: the colour-picking
// bar items of the spreadsheet and rich-text ribbons. Compile-only.
using DevExpress.Xpf.Bars;

namespace DevExpress.Xpf.Office.UI
{
    /// <summary>A split button with a colour drop-down (font colour, fill colour...).</summary>
    public class BarSplitButtonColorEditItem : BarSplitButtonEditItem
    {
    }

    /// <summary>A button with a colour drop-down (page colour).</summary>
    public class BarButtonColorEditItem : BarEditItem
    {
    }
}
