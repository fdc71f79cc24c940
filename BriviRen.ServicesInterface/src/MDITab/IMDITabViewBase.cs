/*
 * Caliburn.Micro screen contract for a closeable, icon-bearing tab with a settable name, pharmacy
 * and retail flags, and an activation hook.
 */
using Caliburn.Micro;
using System.Windows;

namespace BriviRen.ServicesInterface.MDITab
{
    public interface IMDITabViewBase : IScreen
    {
        bool IsCloseable { get; }
        Visibility CloseVisibility { get; }
        string IconLogo { get; }

        void DoActivate();
        string ScreenName { get; set; }
        bool IsPharmacy { get; }
        bool IsRetail { get; }
    }
}
