// Stand-in for DevExpress.Xpf.Grid.v13.2, namespace DevExpress.Xpf.Grid.LookUp: the look-up
// editor that drops down a grid. Compile-only.
using DevExpress.Xpf.Editors;

namespace DevExpress.Xpf.Grid.LookUp
{
    public class LookUpEdit : LookUpEditBase
    {
    }

    /// <summary>
    /// The look-up editor's multiple-selection mode: the rows are checked in the drop-down, and
    /// the edit value is the list of the checked items.
    /// </summary>
    public class MultiSelectLookUpEditStyleSettings : BaseEditStyleSettings
    {
    }
}
