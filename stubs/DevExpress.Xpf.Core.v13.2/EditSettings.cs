// Stand-in for DevExpress.Xpf.Core.v13.2, namespace DevExpress.Xpf.Editors.Settings: the editor
// settings that grid columns use for their in-place editors (compile-only).
using System.Windows;

namespace DevExpress.Xpf.Editors.Settings
{
    public abstract class BaseEditSettings : DependencyObject
    {
    }

    public class CheckEditSettings : BaseEditSettings
    {
    }
}
