/*
 * Once loaded, the window clears the Win32 WS_SYSMENU style bit so its title bar shows no system
 * menu or close button.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for Change_Dlg.xaml
    /// </summary>
    public partial class Change_Dlg : Window
    {
        private const Int32 GWL_STYLE = -16;
        private const Int32 WS_SYSMENU = 0x80000;
        [DllImport("user32.dll", SetLastError = true)]
        private static extern Int32 GetWindowLong(IntPtr hWnd, Int32 nIndex);
        [DllImport("user32.dll")]
        private static extern Int32 SetWindowLong(IntPtr hWnd, Int32 nIndex, Int32 dwNewLong);

        public Change_Dlg()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(Change_Dlg_Loaded);
        }

        private void Change_Dlg_Loaded(object sender, RoutedEventArgs e)
        {
            // The handle is read on Loaded because the native window exists by then, unlike in the
            // constructor.
            IntPtr l_hwnd = new WindowInteropHelper(this).Handle;
            // Reads the current style and clears only the system-menu bit, so every other style
            // bit stays as it was.
            SetWindowLong(l_hwnd, GWL_STYLE, GetWindowLong(l_hwnd, GWL_STYLE) & ~WS_SYSMENU);
        }
    }
}
