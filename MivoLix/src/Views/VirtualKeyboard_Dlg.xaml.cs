using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace MivoLix.Views
{
    /// <summary>
    /// The on-screen keyboard of touch terminals. One instance is shown and hidden by the shell;
    /// the window never takes the focus, so each key is typed into the window the user works in.
    /// </summary>
    public partial class VirtualKeyboard_Dlg : Window
    {
        private const int GWL_EXSTYLE = -20;
        private const int WS_EX_NOACTIVATE = 0x08000000;

        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        private static VirtualKeyboard_Dlg m_mainKeyBoard;

        /// <summary>
        /// The keyboard that the shell shows and hides, created on first use.
        /// </summary>
        public static VirtualKeyboard_Dlg MainKeyBoard
        {
            get
            {
                if (m_mainKeyBoard == null)
                {
                    m_mainKeyBoard = new VirtualKeyboard_Dlg();
                }
                return m_mainKeyBoard;
            }
        }

        public VirtualKeyboard_Dlg()
        {
            InitializeComponent();
            Left = SystemParameters.WorkArea.Right - 600;
            Top = SystemParameters.WorkArea.Bottom - 260;
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            IntPtr handle = new WindowInteropHelper(this).Handle;
            SetWindowLong(handle, GWL_EXSTYLE, GetWindowLong(handle, GWL_EXSTYLE) | WS_EX_NOACTIVATE);
        }

        /// <summary>
        /// Closing only hides the keyboard, so the shell can show it again.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            Hide();
        }

        private void Key_Click(object sender, RoutedEventArgs e)
        {
            var key = e.OriginalSource as Button;
            if (key != null && key.Tag != null)
            {
                System.Windows.Forms.SendKeys.SendWait(key.Tag.ToString());
            }
        }
    }
}
