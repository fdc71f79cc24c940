// Stand-in for DevExpress.Xpf.Core.v13.2, namespace DevExpress.Xpf.Core: theme selection
// (compile-only, no themes are loaded).
namespace DevExpress.Xpf.Core
{
    public static class ThemeManager
    {
        /// <summary>Name of the theme applied to every DevExpress control of the application.</summary>
        public static string ApplicationThemeName { get; set; }
    }
}
