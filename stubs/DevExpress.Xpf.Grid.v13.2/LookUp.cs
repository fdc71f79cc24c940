// Stand-in for DevExpress.Xpf.Grid.v13.2, namespace DevExpress.Xpf.Grid.LookUp: the look-up
// editor that drops down a grid. Compile-only.
using DevExpress.Xpf.Editors;

namespace DevExpress.Xpf.Grid.LookUp
{
    public class LookUpEdit : LookUpEditBase
    {
    }
}
