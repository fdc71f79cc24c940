using Caliburn.Micro;

namespace BriviRen.ServicesInterface.MDITab
{
    /// <summary>
    /// The program's main window: the bootstrapper resolves it from the container and shows it,
    /// and the screens it hosts reach the window manager through it.
    /// </summary>
    public interface IBriviRenShell
    {
        IWindowManager WindowManager { get; }

        /// <summary>
        /// Cleans up the local database of a counter terminal; false elsewhere or on failure.
        /// </summary>
        bool ClearUpDB();
    }
}
