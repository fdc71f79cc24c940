/*
 * Shows the promotion wizard as a window the user cannot close from its frame, because the system
 * menu's Close item is grayed and Alt+F4 is swallowed. The window also stays out of the taskbar
 * and cannot be resized.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace BriviRen.Promotion.Views
{
    /// <summary>
    /// Interaction logic for PromotionWizardView.xaml
    /// </summary>
    public partial class PromotionWizardView : Window
    {
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);
        [DllImport("user32.dll")]
        private static extern bool EnableMenuItem(IntPtr hMenu, uint uIDEnableItem, uint uEnable);

        private const uint SC_CLOSE = 0xF060;
        private const uint MF_BYCOMMAND = 0x00000000;
        private const uint MF_GRAYED = 0x00000001;

        private IntPtr _windowHandle;

        public PromotionWizardView()
        {
            // Dispatcher.Invoke runs this block on the application's UI thread, so the window is
            // built there even if the constructor is called from another thread.
            Application.Current.Dispatcher.Invoke(() =>
            {
                InitializeComponent();
                ShowInTaskbar = false;
                ResizeMode = ResizeMode.NoResize;
                // The Win32 handle exists only from SourceInitialized onward, so the menu change
                // waits for that event.
                SourceInitialized += MainWindow_SourceInitialized;
                PreviewKeyDown += PromotionWizardView_PreviewKeyDown;
            });
        }

        void PromotionWizardView_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Both keys are read from the current keyboard state; when Alt and F4 are down
            // together, marking the event handled keeps the window open.
            if (Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt))
            {
                if (Keyboard.IsKeyDown(Key.F4))
                {
                    e.Handled = true;
                }
            }
        }

        private void MainWindow_SourceInitialized(object sender, EventArgs e)
        {
            _windowHandle = new WindowInteropHelper(this).Handle;
            IntPtr systemMenu = GetSystemMenu(_windowHandle, false);

            if (systemMenu != IntPtr.Zero)
            {
                // Graying SC_CLOSE disables both the menu entry and the title-bar close button.
                EnableMenuItem(systemMenu, SC_CLOSE, MF_GRAYED);
            }
        }
    }
}
